// Stand-in for the NBS CoreService (SOAP 1.1): GetCompany answers the Company table from a small register held here,
// filtered by PIB (taxIdentificationNumber) and matični broj (nationalIdentificationNumber); a request with neither finds no company.
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Brabetia.Stubs
{
    public static class NbsStandIn
    {
        private const string Ns = "http://communicationoffice.nbs.rs";
        private static readonly string[] Columns = { "CompanyID", "NationalIdentificationNumber", "TaxIdentificationNumber", "Name", "ShortName", "Address", "City",
            "Municipality", "Region", "PostalCode", "ActivityName", "RegistrationDate", "FoundingDate", "CompanyTypeID", "CompanyStatusID", "NBSDate", "Resource" };
        private static readonly string[][] Register =
        {
            new[] { "101873", "07012345", "100123458", "SRPSKA TRGOVINA AKCIONARSKO DRUŠTVO BEOGRAD", "SRPSKA TRGOVINA AD", "Bulevar kralja Aleksandra 84", "Beograd",
                "Zvezdara", "Grad Beograd", "11000", "Trgovina na malo u nespecijalizovanim prodavnicama", "1991-03-12T00:00:00", "1991-02-20T00:00:00", "2", "1", "2024-01-15T00:00:00", "APR" },
            new[] { "254310", "21456789", "110987654", "VOJVODINA SOFT DOO NOVI SAD", "VOJVODINA SOFT DOO", "Bulevar oslobođenja 102", "Novi Sad",
                "Novi Sad", "Južnobački okrug", "21000", "Računarsko programiranje", "2019-06-04T00:00:00", "2019-05-28T00:00:00", "1", "1", "2024-01-15T00:00:00", "APR" },
            new[] { "198044", "20876543", "107654329", "NIŠKA PEKARA DOO NIŠ", "NIŠKA PEKARA DOO", "Vožda Karađorđa 17", "Niš",
                "Medijana", "Nišavski okrug", "18000", "Proizvodnja hleba, svežeg peciva i kolača", "2012-09-10T00:00:00", "2012-09-03T00:00:00", "1", "1", "2024-01-15T00:00:00", "APR" },
        };

        public static void Map(WebApplication app)
        {
            app.MapPost(new Uri(ConfigurationManager.AppSettings["NbsHost"]).AbsolutePath, async (HttpContext context) =>
            {
                // Only GetCompany is answered. Any other SOAPAction gets a bare 500 with no SOAP
                // fault body, unlike an ASMX service, which answers an unrecognised action with a
                // fault.
                if (context.Request.Headers["SOAPAction"] != "\"" + Ns + "/GetCompany\"") return Results.StatusCode(500);
                // No SOAP header is read, so requests are answered without the authentication
                // header that the NBS services require.
                var request = (await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted)).Descendants(XName.Get("GetCompany", Ns)).Single();
                int? Filter(string name) => int.TryParse((string)request.Element(XName.Get(name, Ns)), out int value) ? value : null;
                int? matBroj = Filter("nationalIdentificationNumber"), pib = Filter("taxIdentificationNumber");
                var table = new DataTable("Company");
                foreach (var column in Columns) table.Columns.Add(column);
                foreach (var row in Register.Where(row => (matBroj != null || pib != null) && (matBroj == null || int.Parse(row[1]) == matBroj) && (pib == null || int.Parse(row[2]) == pib)))
                    table.Rows.Add(row);
                var dataSet = new DataSet();
                dataSet.Tables.Add(table);
                dataSet.AcceptChanges();
                var result = new XDocument();
                using (var writer = result.CreateWriter())
                    new XmlSerializer(typeof(DataSet), new XmlRootAttribute("GetCompanyResult") { Namespace = Ns }).Serialize(writer, dataSet);
                XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
                var envelope = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(XName.Get("GetCompanyResponse", Ns), result.Root)));
                return Results.Content(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
            });
        }
    }
}
