/*
 * Prints a saved invoice through the same chain as the invoice screen's PDF button. The PDF is
 * read back as text with the external pdftotext tool. The main test saves an invoice with items at
 * 20 %, 10 % and exempt, an exemption reason and an advance invoice. It then checks the title,
 * amounts, dates, reason and partner note in the text, plus the UBL payable amount. The second
 * test reads the unit and parameter JSON files and checks that the PDV categories fit together.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.JediniceMere;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Core.Params;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Newtonsoft.Json;
using Xunit;

namespace Brabetia.Tests
{
    public class PrintTests
    {
        [Fact]
        public void SavedInvoiceIsPrintedWithTheStandardTemplate()
        {
            var app = TestSetup.App;
            // The logo is stored as an HTML img tag with inline image data.
            app.Settings.UpdateSettingsValue("Logo", "<img src=\"data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==\" />");
            // Saving the partner is needed because printing looks up the buyer's note by PIB.
            var kupac = new PartnerViewModel { Id = Guid.NewGuid().ToString("N"), Name = "Štamparija Dunav d.o.o.", PIB = "104455667", Napomena = "Isporuka u magacin", Kupac = true };
            app.Partner.AddToPartnerTable(kupac);
            var invoice = new InvoiceViewModel { Id = Guid.NewGuid().ToString("N"), BrojRacuna = "R-77/2024", Dobavljac = kupac, Tip = InvoiceType_F.Racun.ToString(),
                DatumIzdavanja = new DateTime(2024, 5, 6), DatumPrometa = new DateTime(2024, 5, 6), Valuta = new DateTime(2024, 5, 21) };
            // Item amounts are given rather than computed: 1.5 × 2000 = 3000 base, plus 600 PDV at
            // 20 %, gives 3600.
            invoice.Stavke.Add(new ItemViewModel { Id = "1", RedniBroj = "1", Opis = "Papir A4", JedinicaMere = "H87", Kolicina = 1.5m, JedinicnaCena = 2000, BrutoCena = 3000, PoreskaOsnovica = 3000, PoreskaStopa = 20, IznosPdv = 600, Ukupno = 3600, TaxCategory = "S" });
            invoice.Stavke.Add(new ItemViewModel { Id = "2", RedniBroj = "2", Opis = "Usluga dostave", JedinicaMere = "HUR", Kolicina = 1, JedinicnaCena = 1000, BrutoCena = 1000, PoreskaOsnovica = 1000, PoreskaStopa = 10, IznosPdv = 100, Ukupno = 1100, TaxCategory = "S" });
            invoice.Stavke.Add(new ItemViewModel { Id = "3", RedniBroj = "3", Opis = "Udžbenik", JedinicaMere = "H87", Kolicina = 1, JedinicnaCena = 500, BrutoCena = 500, PoreskaOsnovica = 500, Ukupno = 500, TaxCategory = "E" });
            invoice.PoreskeKategorije.Add(new InvoicePoreskeKategorijeViewModel { InvoiceId = invoice.Id, TaxCategory = "E", SifraOsnova = "PDV-RS-25-2-13", IzuzeceText = "Udžbenici" });
            // The advance carries 1000 at the 20 % rate plus 200 PDV.
            invoice.AvansniRacun.Add(new AvansniRacun { BrojRacuna = "AV-5/2024", S20 = 1000, PdvS20Iznos = 200, Datum = new DateTime(2024, 4, 2) });
            app.Invoice.AddToInvoice(invoice);
            // The invoice is printed as read back from the database, not from the object that was
            // saved.
            var saved = app.Invoice.GetInvoiceById(invoice.Id);

            string text = Print(saved, saved.Tip);
            var ubl = app.Invoice.ToTransportRacun(saved, app.Settings.GetFirmDetails(), saved.Kupac).ToUblInvoice21();
            // Payable amount 4000: the items total 3600 + 1100 + 500 = 5200, less the advance of
            // 1000 + 200 = 1200.
            Assert.Equal(4000m, ubl.LegalMonetaryTotal.PayableAmount.Value);
            // Amounts are printed in Serbian form, with dot thousands and comma decimals (1,50 and
            // 5.200,00), and dates with a trailing dot.
            foreach (var expected in new[] { "RAČUN R-77/2024", "Štamparija Dunav d.o.o.", "Papir A4", "1,50", "5.200,00", "AV-5/2024", "02.04.2024.", "4.000,00", "PDV-RS-25-2-13", "Udžbenici", "Isporuka u magacin" })
                Assert.Contains(expected, text);
            Assert.DoesNotContain("PREDRAČUN", text);
            Assert.DoesNotContain(")\">", text);
            // as the invoice screen sets the title of each type (Invoice.InitBlade)
            foreach (var (tip, naslov) in new[] { (InvoiceType_F.AvansniRacun, "AVANSNI RAČUN"), (InvoiceType_F.Preracun, "PREDRAČUN") })
            {
                // The title comes from the enum description and is printed before the number. The
                // type handed to the template changes along with it.
                saved.DokTipTitle = EnumHelper.GetDescription(tip);
                Assert.Contains(naslov + " R-77/2024", Print(saved, tip.ToString()));
            }
        }

        [Fact]
        public void ScreenDataFilesHoldUnitsAndPdvCategories()
        {
            // read as Item.xaml.cs and PoreskaKategorija.xaml.cs read them
            var units = JsonConvert.DeserializeObject<List<JedinicaMere>>(File.ReadAllText(Resources.JediniceMereJson));
            // H87 must map to the Latin name "kom".
            Assert.Equal("kom", units.First(a => a.Code == "H87").NameSrbLtn);
            var param = JsonConvert.DeserializeObject<List<QParam>>(File.ReadAllText(Resources.ParamsJson));
            var faktura = param.First(a => a.SifParam == "FakturaPDVStatus").Stavke;
            // Category S must exist among the item categories.
            Assert.Contains(param.First(a => a.SifParam == "StavkaPDVStatus").Stavke, a => a.Id == "S");
            // each item category other than S can be carried on the invoice (Invoice.Check), with its reasons (PoreskaKategorija.xaml.cs)
            Assert.All(param.First(a => a.SifParam == "StavkaPDVStatus").Stavke.Where(a => a.Id != "S"), a => Assert.Contains(faktura, f => f.Id == a.Id));
            // Each invoice category must have at least one exemption reason in the database.
            Assert.All(faktura, a => Assert.NotEmpty(TestSetup.App.PoreskaIzuzeca.GetListByCategoryId(a.Id)));
        }

        // as Invoice.xaml.cs OnPdfButtonClick: transport invoice, XML, the nodes the screen adds, template, PDF
        private static string Print(InvoiceViewModel invoice, string invoiceType)
        {
            var app = TestSetup.App;
            // Uses the firm details from settings and the invoice's own buyer.
            var racun = app.Invoice.ToTransportRacun(invoice, app.Settings.GetFirmDetails(), invoice.Kupac);
            var xml = app.Invoice.ConvertInvoiceObjectToXML(racun);
            // The amount in words, the author and the partner note are added as XML nodes before
            // the template reads them.
            xml.AddStringToNumberNode(NumberToString.NumberToWord(invoice.UkupanIznos));
            xml.AddInvoiceAutorNode(racun.OdgovornoLice.PunoIme);
            // The buyer's PIB must belong to a saved partner, since its Napomena is read from the
            // result.
            xml.AddPartnerDescriptionNode(app.Partner.GetPartnerByPib(racun.Kupac.Pib).Napomena);
            // The template is the one named by the SelectedScreen setting, and the invoice type
            // selects the title.
            string html = app.Invoice.TransformXMLToHTML(xml, Resources.GetXSLFile(app.Settings.GetSettingValue("SelectedScreen")), invoiceType);
            return PdfText(app.Invoice.GeneratePDF(html));
        }

        /// <summary>
        /// Writes the bytes to a GUID-named file under TestSetup.DbDir and runs pdftotext with
        /// -layout and "-" as output, so the text arrives on standard output. -layout keeps each
        /// line's layout, which MailTests relies on for label and value.
        /// </summary>
        internal static string PdfText(byte[] bytes)
        {
            string pdf = Path.Combine(TestSetup.DbDir, Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(pdf, bytes);
            using var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", new[] { "-layout", pdf, "-" }) { RedirectStandardOutput = true });
            // Reads the output to the end before waiting, so a full pipe cannot stall the tool.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }
    }
}
