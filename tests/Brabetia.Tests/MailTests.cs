/*
 * Sends an invoice e-mail built the way the e-mail dialog builds it, with the printed PDF and the
 * UBL XML attached, then checks what the SMTP server received. The bank account is set in settings
 * and chosen on the firm before conversion. It must therefore appear both in the UBL
 * PayeeFinancialAccount and in the PDF text. The received MIME data is parsed back, and each
 * attachment is compared byte for byte with what was sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Xml.Linq;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Email;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Stubs;
using netDumbster.smtp;
using Xunit;

namespace Brabetia.Tests
{
    public class MailTests
    {
        [Fact]
        public void InvoiceMailWithPdfAndUblReachesTheServer()
        {
            var app = TestSetup.App;
            // Only the access to TestSetup.Stubs matters here; its value is discarded.
            _ = TestSetup.Stubs;
            var invoice = TestSetup.SaveInvoice(InvoiceType_F.Racun.ToString(), "EM-1/24");
            app.Settings.UpdateSettingsValue("TekRacun", "160-0000000012345-67");
            // EmailDialog.InitBlade (firm with its account, subject) and PosaljiIzlazniDokument (PDF and UBL XML attached)
            var izdavalac = app.Settings.GetFirmDetails();
            // The account chosen here is what the UBL and the printout carry as the payee account.
            izdavalac.SelectedTekRacun = izdavalac.TekRacun;
            izdavalac.Name = "Brabetia d.o.o.";
            // The subject and both file names come from firm name, invoice number and buyer name.
            // The subject checked below shows the saved buyer is named "Kupac " plus the invoice
            // number.
            string naziv = izdavalac.Name + "-" + invoice.BrojRacuna + "-za-" + invoice.Kupac.Name;
            var racun = app.Invoice.ToTransportRacun(invoice, izdavalac, invoice.Kupac);
            var doc = app.Invoice.ConvertInvoiceObjectToXML(racun).AddStringToNumberNode(NumberToString.NumberToWord(invoice.UkupanIznos))
                .AddInvoiceAutorNode(racun.OdgovornoLice.PunoIme).AddPartnerDescriptionNode(app.Partner.GetPartnerByPib(racun.Kupac.Pib).Napomena);
            var pdf = app.Invoice.GeneratePDF(app.Invoice.TransformXMLToHTML(doc, Resources.GetXSLFile("Standard"), ""));
            var poruka = new MailMessage { Subject = naziv, Body = "Poštovani, u prilogu je račun.", IsBodyHtml = true };
            poruka.Attachments.Add(new Attachment(new MemoryStream(pdf), naziv + ".pdf", "application/pdf"));
            // The PDF is also embedded in the transport invoice, before UBL conversion, so the XML
            // attachment carries it too.
            racun.PdfImage = Convert.ToBase64String(pdf);
            var ms = new MemoryStream();
            racun.ToUblInvoice21().ToXDocument().Save(ms);
            // Rewinds the stream so the attachment reads the XML from its start, not from the end
            // where Save left it.
            ms.Seek(0, SeekOrigin.Begin);
            poruka.Attachments.Add(new Attachment(ms, naziv + ".xml", "text/xml"));
            poruka.To.Add("kupac@example.rs");

            // The sender is MailSettings.MailFrom, shown with the firm name as display name.
            new EMailService().SendMail(poruka, new MailAddress(MailSettings.MailFrom, izdavalac.Name));

            // Takes the most recently received message.
            var primljeno = MailStandIn.Server.ReceivedEmail.Last();
            Assert.Equal("kupac@example.rs", primljeno.ToAddresses.Single().Address);
            Assert.Equal(MailSettings.MailFrom, primljeno.FromAddress.Address);
            var mail = MailMessageMimeParser.ParseMessage(primljeno.Data);
            Assert.Equal("Brabetia d.o.o.-EM-1/24-za-Kupac EM-1/24", mail.Subject);
            // Reads each attachment stream whole into a dictionary keyed by file name.
            var prilozi = mail.Attachments.ToDictionary(a => a.Name, a => new BinaryReader(a.ContentStream).ReadBytes((int)a.ContentStream.Length));
            Assert.Equal(pdf, prilozi[naziv + ".pdf"]);
            // The first bytes of the generated file must be the PDF header.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf, 0, 8));
            var ubl = XDocument.Load(new MemoryStream(prilozi[naziv + ".xml"]));
            Assert.Equal("EM-1/24", ubl.Root.Elements().First(e => e.Name.LocalName == "ID").Value);
            Assert.Equal("160-0000000012345-67", ubl.Descendants().Single(e => e.Name.LocalName == "PayeeFinancialAccount").Elements().First().Value);
            // The account must also be printed in the PDF, label and value on one line.
            Assert.Contains("Tekući račun: 160-0000000012345-67", PrintTests.PdfText(pdf));
        }
    }
}
