/*
 * Checks conversion between the program's invoices and UBL 2.1 in both directions. The first test
 * saves an invoice with a discounted standard-rate line, an exempt line with its exemption reason
 * and one advance invoice. It turns that invoice, with firm details, into a transport record and
 * serializes it to UBL. It then wraps the result in a SEF document envelope with a PDF and parses
 * the envelope back to check the header, totals and attachments. The second test wraps a fixed UBL
 * text, as an invoice and as a credit note, and checks how it maps into an InvoiceViewModel.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using UblSharp;
using Xunit;

namespace Brabetia.Tests
{
    public class UblTests
    {
        /// <summary>
        /// A fixed invoice with supplier 101 (company ID 777, JBKJS:55) and customer 202 with no
        /// address. Its one line is 2 × 100 less a 10 % allowance of 20, giving 180 at the standard
        /// rate of 20 %. The VAT of 36 that the mapping test expects does not appear in the text.
        /// </summary>
        const string Ubl = "<Invoice xmlns='urn:oasis:names:specification:ubl:schema:xsd:Invoice-2' xmlns:cac='urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2' xmlns:cbc='urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2'>"
            + "<cbc:ID>KO-7</cbc:ID><cbc:IssueDate>2024-03-01</cbc:IssueDate><cbc:DueDate>2024-03-15</cbc:DueDate><cbc:Note>Napomena</cbc:Note>"
            + "<cac:InvoicePeriod><cbc:DescriptionCode>35</cbc:DescriptionCode></cac:InvoicePeriod>"
            + "<cac:AccountingSupplierParty><cac:Party><cbc:EndpointID schemeID='9948'>101</cbc:EndpointID><cac:PartyIdentification><cbc:ID>JBKJS:55</cbc:ID></cac:PartyIdentification>"
            + "<cac:PartyName><cbc:Name>Dobavljac</cbc:Name></cac:PartyName><cac:PostalAddress><cbc:StreetName>Ulica 1</cbc:StreetName><cbc:CityName>Beograd</cbc:CityName><cbc:PostalZone>11000</cbc:PostalZone></cac:PostalAddress>"
            + "<cac:PartyLegalEntity><cbc:CompanyID>777</cbc:CompanyID></cac:PartyLegalEntity></cac:Party></cac:AccountingSupplierParty>"
            + "<cac:AccountingCustomerParty><cac:Party><cbc:EndpointID>202</cbc:EndpointID><cac:PartyName><cbc:Name>Kupac</cbc:Name></cac:PartyName></cac:Party></cac:AccountingCustomerParty>"
            + "<cac:Delivery><cbc:ActualDeliveryDate>2024-02-28</cbc:ActualDeliveryDate></cac:Delivery>"
            + "<cac:InvoiceLine><cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode='H87'>2</cbc:InvoicedQuantity><cbc:LineExtensionAmount currencyID='RSD'>180</cbc:LineExtensionAmount>"
            + "<cac:AllowanceCharge><cbc:ChargeIndicator>false</cbc:ChargeIndicator><cbc:MultiplierFactorNumeric>10</cbc:MultiplierFactorNumeric><cbc:Amount currencyID='RSD'>20</cbc:Amount></cac:AllowanceCharge>"
            + "<cac:Item><cbc:Name>Usluga</cbc:Name><cac:SellersItemIdentification><cbc:ID>A1</cbc:ID></cac:SellersItemIdentification><cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>20</cbc:Percent></cac:ClassifiedTaxCategory></cac:Item>"
            + "<cac:Price><cbc:PriceAmount currencyID='RSD'>100</cbc:PriceAmount></cac:Price></cac:InvoiceLine></Invoice>";

        static string Envelope(string ubl, string pdf) =>
            "<env:DocumentEnvelope xmlns:env='urn:eFaktura:MinFinrs:envelop:schema'><env:DocumentHeader><env:SalesInvoiceId>7</env:SalesInvoiceId>"
            + $"<env:DocumentPdf mimeCode='application/pdf'>{pdf}</env:DocumentPdf></env:DocumentHeader><env:DocumentBody>{ubl}</env:DocumentBody></env:DocumentEnvelope>";

        [Fact]
        public void SavedInvoiceGoesToUblAndBackThroughSefEnvelope()
        {
            var app = TestSetup.App;
            var kupac = new PartnerViewModel { Id = Guid.NewGuid().ToString(), Name = "Kupac UBL", PIB = "100300500", MatNumber = "2001", Address1 = "Kneza Milosa 5", Place = "Novi Sad", Zip = "21000", Kupac = true };
            app.Partner.AddToPartnerTable(kupac);
            var invoice = new InvoiceViewModel { Id = Guid.NewGuid().ToString(), BrojRacuna = "UBL-1/24", DatumIzdavanja = new DateTime(2024, 5, 10), DatumPrometa = new DateTime(2024, 5, 9), Valuta = new DateTime(2024, 5, 25), DatumObracunaPDV = "35", Dobavljac = kupac };
            // First item: 2 × 100 = 200, less a 10 % discount of 20, gives a base of 180, VAT at
            // 20 % of 36 and a total of 216. The second item is exempt (category E), with 50 and
            // no VAT.
            invoice.Stavke.Add(new ItemViewModel { Id = Guid.NewGuid().ToString(), RedniBroj = "1", SifraArtikla = "A1", Opis = "Usluga", JedinicaMere = "H87", Kolicina = 2, JedinicnaCena = 100, BrutoCena = 200, RabatProcenat = 10, RabatIznos = 20, PoreskaOsnovica = 180, PoreskaStopa = 20, IznosPdv = 36, Ukupno = 216, TaxCategory = "S" });
            invoice.Stavke.Add(new ItemViewModel { Id = Guid.NewGuid().ToString(), RedniBroj = "2", SifraArtikla = "B2", Opis = "Knjiga", JedinicaMere = "H87", Kolicina = 1, JedinicnaCena = 50, BrutoCena = 50, PoreskaOsnovica = 50, Ukupno = 50, TaxCategory = "E" });
            // The exemption reason code and text for category E are expected back in the E tax
            // subtotal.
            invoice.PoreskeKategorije.Add(new InvoicePoreskeKategorijeViewModel { InvoiceId = invoice.Id, TaxCategory = "E", SifraOsnova = "PDV-RS-25-2-8", IzuzeceText = "Knjige" });
            // The advance of 100 plus 20 VAT becomes the BillingReference and is subtracted from
            // the payable total checked below.
            invoice.AvansniRacun.Add(new AvansniRacun { BrojRacuna = "AV-1", S20 = 100, PdvS20Iznos = 20, Datum = new DateTime(2024, 4, 1) });
            app.Invoice.AddToInvoice(invoice);

            var saved = app.Invoice.GetInvoiceById(invoice.Id);
            // Firm details are set on the object GetFirmDetails returns before conversion. They
            // supply the supplier name and the payee account asserted later.
            var firma = app.Settings.GetFirmDetails();
            firma.Name = "Brabetia d.o.o.";
            firma.PIB = "101202303";
            firma.SelectedTekRacun = "160-11-22";
            var racun = app.Invoice.ToTransportRacun(saved, firma, saved.Kupac);
            // The PDF bytes travel as base64 text. The same text goes into the envelope header,
            // and both copies are decoded and compared below.
            racun.PdfImage = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 racun"));
            string xml = racun.ToUblInvoice21().ToXmlDocument();
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", xml);

            // Re-serializing through XElement drops the XML declaration asserted above, which is
            // not allowed inside the envelope's DocumentBody.
            string envelope = Envelope(XElement.Parse(xml).ToString(), racun.PdfImage);
            Assert.Equal(UblDocumentType.Invoice, envelope.DocumentType());
            Assert.Equal(UblDocumentCode.Racun, envelope.DocumentCode());
            Assert.Equal("%PDF-1.4 racun", Encoding.ASCII.GetString(envelope.ToDocumentHeader().DocumentPdf.FileBytes));
            var ubl = (InvoiceType)envelope.ToUblInvoice21();
            Assert.Equal("UBL-1/24", ubl.ID.Value);
            Assert.Equal(new DateTime(2024, 5, 25), (DateTime?)ubl.DueDate);
            Assert.Equal("Brabetia d.o.o.", (string)ubl.AccountingSupplierParty.Party.PartyName[0].Name);
            Assert.Equal("160-11-22", ubl.PaymentMeans[0].PayeeFinancialAccount.ID.Value);
            Assert.Equal("100300500", ubl.AccountingCustomerParty.Party.EndpointID.Value);
            Assert.Equal("Novi Sad", (string)ubl.AccountingCustomerParty.Party.PostalAddress.CityName);
            var usluga = ubl.InvoiceLine.Single(l => l.Item.Name.Value == "Usluga");
            Assert.Equal(2, usluga.InvoicedQuantity.Value);
            Assert.Equal(180, usluga.LineExtensionAmount.Value);
            Assert.Equal(20, usluga.AllowanceCharge.Single().Amount.Value);
            // Reads the raw XML because element order matters here. The single AllowanceCharge in
            // the document must list its children in this sequence, with the reason text Rabat.
            var rabat = XElement.Parse(xml).Descendants().Single(e => e.Name.LocalName == "AllowanceCharge");
            Assert.Equal("ChargeIndicator AllowanceChargeReason:Rabat MultiplierFactorNumeric Amount BaseAmount", string.Join(" ", rabat.Elements().Select(e => e.Name.LocalName + (e.Value == "Rabat" ? ":Rabat" : ""))));
            Assert.Equal("AV-1", ubl.BillingReference.Single().InvoiceDocumentReference.ID.Value);
            var oslobodjeno = ubl.TaxTotal[0].TaxSubtotal.Single(s => s.TaxCategory.ID.Value == "E");
            Assert.Equal("PDV-RS-25-2-8", oslobodjeno.TaxCategory.TaxExemptionReasonCode.Value);
            // The tax total counts only the standard-rate line (36). TaxInclusiveAmount is 216 +
            // 50 = 266, and the payable amount subtracts the advance with its VAT: 266 − (100 +
            // 20) = 146.
            Assert.Equal(36, ubl.TaxTotal[0].TaxAmount.Value);
            Assert.Equal(266, ubl.LegalMonetaryTotal.TaxInclusiveAmount.Value);
            Assert.Equal(146, ubl.LegalMonetaryTotal.PayableAmount.Value);
            // The PDF is also expected as an additional document reference whose ID equals the
            // invoice number.
            var pdf = ubl.AdditionalDocumentReference.Single(a => (string)a.ID == ubl.ID.Value).Attachment.EmbeddedDocumentBinaryObject;
            Assert.Equal("application/pdf", pdf.mimeCode);
            Assert.Equal("%PDF-1.4 racun", Encoding.ASCII.GetString(pdf.Value));
        }

        [Theory]
        [InlineData("Invoice")]
        [InlineData("CreditNote")]
        public void SefDocumentIsMappedToInvoiceViewModel(string root)
        {
            // For CreditNote, InvoicedQuantity is first renamed to CreditedQuantity. Then every
            // remaining "Invoice" not followed by "Period" becomes the root name, so the namespace
            // turns into CreditNote-2 and InvoiceLine into CreditNoteLine, while InvoicePeriod
            // stays.
            string envelope = Envelope(root == "Invoice" ? Ubl : Regex.Replace(Ubl.Replace("InvoicedQuantity", "CreditedQuantity"), "Invoice(?!Period)", root), "");
            Assert.Equal(root, envelope.DocumentType().ToString());
            object ubl = envelope.ToUblInvoice21();
            var invoice = ubl is CreditNoteType note ? note.FromUblCreditNoteTypeToViewModel() : ((InvoiceType)ubl).FromUblInvoiceTypeTypeToViewModel();
            Assert.Equal("KO-7", invoice.BrojRacuna);
            // DatumPrometa is expected from the delivery date, not the issue date.
            Assert.Equal(new DateTime(2024, 2, 28), invoice.DatumPrometa);
            // DueDate stays in the credit-note text, yet only the invoice mapping is expected to
            // turn it into Valuta.
            Assert.Equal(root == "Invoice" ? new DateTime(2024, 3, 15) : null, invoice.Valuta);
            Assert.Equal("35", invoice.DatumObracunaPDV);
            // The JBKJS value is expected without its "JBKJS:" prefix. The company ID becomes
            // MatNumber and the endpoint ID becomes PIB.
            Assert.Equal(("Dobavljac", "101", "777", "55", "Beograd"), (invoice.Dobavljac.Name, invoice.Dobavljac.PIB, invoice.Dobavljac.MatNumber, invoice.Dobavljac.JBKJS, invoice.Dobavljac.Place));
            Assert.Equal(("Kupac", "202", null), (invoice.Kupac.Name, invoice.Kupac.PIB, invoice.Kupac.Place));
            var stavka = invoice.Stavke.Single();
            Assert.Equal(("A1", "H87", 2m, 100m, 10m, 20m), (stavka.SifraArtikla, stavka.JedinicaMere, stavka.Kolicina, stavka.JedinicnaCena, stavka.RabatProcenat, stavka.RabatIznos));
            // VAT of 36, which is 20 % of the 180 line amount, is expected even though the line in
            // the text carries no tax amount.
            Assert.Equal(("S", 20, 180m, 36m), (stavka.TaxCategory, stavka.PoreskaStopa, stavka.PoreskaOsnovica, stavka.IznosPdv));
        }
    }
}
