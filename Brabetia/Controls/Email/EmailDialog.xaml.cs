/*
 * Builds an email with invoice attachments inside a WPF blade dialog and sends it. When the dialog
 * loads, InitBlade resolves the current blade, reads the invoice type from the parent blade,
 * registers the send toolbar button, loads the issuing firm's details and pre-fills the subject.
 * On send, the handler branches on the blade's HelpEntity. Outgoing documents are rendered from
 * the invoice view model through an XSL template into a PDF and/or UBL XML. Incoming documents
 * reuse the UBL XML string stored in the blade's ViewBag. InitBlade must run before CurrentEntity
 * or the send handler, because both read _currentBlade.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Attachment = System.Net.Mail.Attachment;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Email;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Properties;
using Brabetia.UI.Core;
using ToastNotifications.Lifetime;
using ToastNotifications.Messages;
using ToastNotifications.Position;
using static Brabetia.UI.Core.BladeEnums;
using Brabetia.Business.Core.Enums;
using DigitalnaFaktura.Transport;
using DigitalnaFaktura.Transport.Enums;
using UblSharp;

namespace Brabetia.Controls.Email
{
    public partial class EmailDialog
    {
        /// <summary>
        /// Set once in InitBlade; every other member reads the blade, its parents, its Entity or
        /// its ViewBag through this field.
        /// </summary>
        private Blade _currentBlade;
        private InvoiceViewModel _currentEntity;
        /// <summary>
        /// Holds the parent blade's HelpEntity as a string, compared against InvoiceType_F names;
        /// the send handler instead tests this blade's own HelpEntity.
        /// </summary>
        private string _invoiceType;
        private PartnerViewModel _partner;
        /// <summary>
        /// Loaded in InitBlade with SelectedTekRacun copied from TekRacun; used as the issuer in
        /// ToTransportRacun and in outgoing file names and subjects.
        /// </summary>
        private Business.Core.ViewModel.FirmViewModel _izdavalac;

        public EmailDialog()
        {
            InitializeComponent();
        }

        public InvoiceViewModel CurrentEntity
        {
            get
            {
                // Re-reads the blade entity on every access, so the value follows the blade; it is
                // null when the entity is not an InvoiceViewModel.
                _currentEntity = _currentBlade.Entity as InvoiceViewModel;
                return _currentEntity;
            }
        }

        /// <summary>
        /// Each branch leaves poruka null on failed validation or on an exception (which is
        /// logged), and the shared block below turns a null message into an error toast.
        /// </summary>
        private void OnSendEmailButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            // Paired with StopSpin and the Arrow cursor at the end of the handler, after both the
            // build and send steps.
            Mouse.OverrideCursor = Cursors.Wait;

            EMailService email = new EMailService();

            Business.Core.ViewModel.FirmViewModel fromSettings = _app.Settings.GetFirmDetails();
            // The sender address comes from MailSettings and the display name from the firm
            // settings, independent of the invoice.
            MailAddress from = new MailAddress(MailSettings.MailFrom, fromSettings.Name);

            MailMessage poruka = null;

            // For Racun and AvansniRacun the invoice must already have an InvoiceId; Preracun
            // skips that check.
            if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.AvansniRacun.ToString() || _currentBlade.HelpEntity.ToString()== InvoiceType_F.Racun.ToString())
            {
                if (!string.IsNullOrEmpty(CurrentEntity.InvoiceId) && Validacija())
                {
                    try
                    {
                        poruka = PosaljiIzlazniDokument();

                    }
                    catch (Exception ex)
                    {
                        Log.LogToFile(ex);
                    }
                }
            } 
            else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Preracun.ToString() && Validacija())
            {
                try
                {
                    poruka = PosaljiIzlazniDokument();

                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                if (Validacija())
                {
                    try
                    {
                        // For incoming documents the ViewBag carries the raw UBL XML string, which
                        // is the only source for the attachments.
                        var ublXml = _currentBlade.ViewBag.ToString();
                        poruka = PosaljiUlazniDokument(ublXml);
                    }
                    catch (Exception ex)
                    {
                        Log.LogToFile(ex);
                    }
                }
            }

            try
            {
                // poruka is also null when PosaljiIzlazniDokument finds no template; in that case
                // the user sees that method's toast followed by the generic one.
                if (poruka != null)
                {
                    // MailAddressCollection.Add parses the text, so several comma-separated
                    // addresses are accepted, and a malformed one throws a FormatException that is
                    // caught below.
                    poruka.To.Add(txtEmail.Text);
                    poruka.Body = txtPoruka.Text;
                    poruka.Subject = txtSubject.Text;
                    // The body text from txtPoruka is sent as HTML, so any markup typed there is
                    // rendered.
                    poruka.IsBodyHtml = true;


                    email.SendMail(poruka, from);

                    notifier.ShowSuccess("Email je uspešno poslat!");

                }
                else
                {
                    notifier.ShowError("Došlo je do problema prilikom slanja emaila!");
                }

            }
            catch (Exception ex)
            {
                notifier.ShowError("Došlo je do problema prilikom slanja emaila!");
                Log.LogToFile(ex);
            }

            ToolbarCommands.StopSpin();

            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Attaches the UBL XML as received and, when chkPdf is checked, a PDF taken from the
        /// document itself or else from the document header.
        /// </summary>
        private MailMessage PosaljiUlazniDokument(string ublXml)
        {
            MailMessage poruka = new MailMessage();
            var ubl = ublXml.ToUblInvoice21();
            var header = ublXml.ToDocumentHeader();

            // The XML is parsed and saved to a stream, which is then rewound so that Attachment
            // reads it from the start.
            var xmlDocUbl = System.Xml.Linq.XDocument.Parse(ublXml);
            var xmlStream = new MemoryStream();
            xmlDocUbl.Save(xmlStream);
            xmlStream.Seek(0, SeekOrigin.Begin);

            string nazivFirme = "";
            string brojFakture = "";
            string nazivPartnera = "";

            UblSharp.CommonAggregateComponents.DocumentReferenceType pdf = null;


            // For a document that is neither an Invoice nor a CreditNote, the names stay empty and
            // pdf stays null, so the file name becomes "--za-.xml".
            if (ublXml.DocumentType() == UblDocumentType.Invoice)
            {
                nazivFirme = ((UblSharp.InvoiceType)ubl).AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name;
                brojFakture = ((UblSharp.InvoiceType)ubl).ID;
                nazivPartnera = ((UblSharp.InvoiceType)ubl).AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name;

                // The code first looks for a reference whose ID equals the invoice ID. For
                // example, with invoice ID "F-12" and references "F-12" and "X", it picks "F-12".
                // Otherwise it falls back to the first reference that has embedded binary content.
                if (((UblSharp.InvoiceType)ubl).AdditionalDocumentReference.Count > 0)
                {
                    pdf = ((UblSharp.InvoiceType)ubl).AdditionalDocumentReference
                        .Where(a => (string)a.ID == ((UblSharp.InvoiceType)ubl).ID.Value)
                        .FirstOrDefault();
                }

                if (pdf == null)
                {
                    pdf = ((UblSharp.InvoiceType)ubl).AdditionalDocumentReference.FirstOrDefault(a => a.Attachment?.EmbeddedDocumentBinaryObject?.Value != null);
                }

            }
            else if (ublXml.DocumentType() == UblDocumentType.CreditNote)
            {
                nazivFirme = ((UblSharp.CreditNoteType)ubl).AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name;
                brojFakture = ((UblSharp.CreditNoteType)ubl).ID;
                nazivPartnera = ((UblSharp.CreditNoteType)ubl).AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name;

                if (((UblSharp.CreditNoteType)ubl).AdditionalDocumentReference.Count > 0)
                {
                    pdf = ((UblSharp.CreditNoteType)ubl).AdditionalDocumentReference
                        .Where(a => (string)a.ID == ((UblSharp.CreditNoteType)ubl).ID.Value)
                        .FirstOrDefault();
                }

                if (pdf == null)
                {
                    pdf = ((UblSharp.CreditNoteType)ubl).AdditionalDocumentReference.FirstOrDefault(a => a.Attachment?.EmbeddedDocumentBinaryObject?.Value != null);
                }
            }

            // Produces a name such as "FirmA-F-12-za-FirmB.xml", built from the supplier, the
            // document ID and the customer.
            string fileName = nazivFirme + "-" + brojFakture + "-za-" + nazivPartnera + ".xml";

            poruka.Attachments.Add(new Attachment(xmlStream, fileName, "text/xml"));

            if (chkPdf.IsChecked.Value == true)
            {
                fileName = nazivFirme + "-" + brojFakture + "-za-" + nazivPartnera + ".pdf";

                if (pdf != null)
                {

                    Stream pdfStream = new MemoryStream(pdf.Attachment.EmbeddedDocumentBinaryObject.Value);
                    poruka.Attachments.Add(new Attachment(pdfStream, fileName, "application/pdf"));
                }
                else
                {
                    // Used when the UBL has no usable embedded document, falling back to the PDF
                    // bytes held by the document header.
                    Stream pdfStream = new MemoryStream(header.DocumentPdf.FileBytes);
                    poruka.Attachments.Add(new Attachment(pdfStream, fileName, "application/pdf"));
                }
            }


            return poruka;
        }

        /// <summary>
        /// Converts the current invoice to a transport object and builds XML with extra nodes. It
        /// transforms that XML through the selected XSL template into HTML and renders the HTML to
        /// a PDF, which feeds both optional attachments.
        /// </summary>
        private MailMessage PosaljiIzlazniDokument()
        {
            MailMessage poruka = new MailMessage();

            DigitalnaFaktura.Transport.Racun racun = _app.Invoice.ToTransportRacun(CurrentEntity, _izdavalac, CurrentEntity.Kupac);

            // Looks up the partner by the buyer's PIB, which requires racun.Kupac to be an
            // Obveznik.
            PartnerViewModel partner = _app.Partner.GetPartnerByPib(((Obveznik)racun.Kupac).Pib);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            doc = _app.Invoice.ConvertInvoiceObjectToXML(racun);
            // The amount in words and the author name are added before the transform, so the XSL
            // template can show them.
            doc.AddStringToNumberNode(Business.Core.NumberToString.NumberToWord(CurrentEntity.UkupanIznos));
            doc.AddInvoiceAutorNode(racun.OdgovornoLice.PunoIme);

            string html = "";

            // Uses the template name stored under the "SelectedScreen" setting.
            string selectedSablon = Business.Core.Resources.GetXSLFile(_app.Settings.GetSettingValue("SelectedScreen"));

            if (string.IsNullOrEmpty(selectedSablon))
            {
                notifier.ShowError("Šablon za fakturu nije izabran!");
                ToolbarCommands.StopSpin();
                // Returns null after its own toast; the caller treats null as a failed send.
                return null;
            }

            // The partner's note is added for every type except Preracun, and an empty
            // _invoiceType is passed to the transform as "".
            if (!string.IsNullOrEmpty(_invoiceType))
            {
                if (_invoiceType != InvoiceType_F.Preracun.ToString())
                {
                    doc.AddPartnerDescriptionNode(partner.Napomena);
                }

                html = _app.Invoice.TransformXMLToHTML(doc, selectedSablon, _invoiceType);
            }
            else
            {
                doc.AddPartnerDescriptionNode(partner.Napomena);
                html = _app.Invoice.TransformXMLToHTML(doc, selectedSablon, "");
            }

            // The PDF is generated even when only the XML box is checked, because the XML
            // attachment embeds it.
            var pdf = _app.Invoice.GeneratePDF(html);

            if (chkPdf.IsChecked.Value == true)
            {
                string fileName = _izdavalac.Name + "-" + CurrentEntity.BrojRacuna + "-za-" + CurrentEntity.Kupac.Name + ".pdf";
                Stream pdfStream = new MemoryStream(pdf);
                poruka.Attachments.Add(new Attachment(pdfStream, fileName, "application/pdf"));
            }

            if (chkXml.IsChecked.Value == true)
            {
                string fileName = _izdavalac.Name + "-" + CurrentEntity.BrojRacuna + "-za-" + CurrentEntity.Kupac.Name + ".xml";
                // PdfImage must be set before ToUblInvoice21, so that the generated UBL carries
                // the PDF as Base64.
                racun.PdfImage = Convert.ToBase64String(pdf);
                var xml = racun.ToUblInvoice21().ToXDocument();

                var ms = new MemoryStream();
                xml.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);

                poruka.Attachments.Add(new Attachment(ms, fileName, "text/xml"));
            }

            return poruka;
        }

        /// <summary>
        /// Only checks that the recipient box is not blank, marking it with a red border; the
        /// address format is left to MailAddressCollection.
        /// </summary>
        private bool Validacija()
        {
            bool ispravno = true;

            if (string.IsNullOrWhiteSpace(txtEmail.Text))
            {
                txtEmail.BorderBrush = Brushes.Red;
                ispravno = false;
                return ispravno;
            }
            return ispravno;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        private void InitBlade()
        {
            _currentBlade = CurrentBlade(InvoiceName.Email.ToString());

            // The dialog's mode (incoming, proforma or other) is decided from the parent blade,
            // not from this blade.
            _invoiceType = _currentBlade.ParentBlade.HelpEntity.ToString();

            ToolbarSetup();


            _partner = _currentBlade.ParentBlade.ParentBlade.Entity as PartnerViewModel;

            _izdavalac = _app.Settings.GetFirmDetails();
            _izdavalac.SelectedTekRacun = _izdavalac.TekRacun;

            // ViewBag is expected to hold UBL XML only for UlazniRacun; other types ignore this
            // value.
            string ublXml = _currentBlade.ViewBag?.ToString();

            if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
            {
                var nazivFirme = "";
                var brojFakture = "";
                var nazivPartnera = "";
                var ubl = ublXml.ToUblInvoice21();
                var header = ublXml.ToDocumentHeader();

                if (ublXml.DocumentType() == UblDocumentType.Invoice)
                {
                    nazivFirme = ((UblSharp.InvoiceType)ubl).AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name;
                    brojFakture = ((UblSharp.InvoiceType)ubl).ID;
                    nazivPartnera = ((UblSharp.InvoiceType)ubl).AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name;
                    
                }
                else if (ublXml.DocumentType() == UblDocumentType.CreditNote)
                {
                    nazivFirme = ((UblSharp.CreditNoteType)ubl).AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name;
                    brojFakture = ((UblSharp.CreditNoteType)ubl).ID;
                    nazivPartnera = ((UblSharp.CreditNoteType)ubl).AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name;
                   
                }

                // Builds a subject such as "FirmA-F-12-za-FirmB" from the UBL parties and ID.
                txtSubject.Text = nazivFirme + "-" + brojFakture + "-" + "za" + "-" + nazivPartnera;
            }
            else if (_invoiceType == InvoiceType_F.Preracun.ToString())
            {
                // For Preracun, XML is hidden and unchecked and the PDF box is locked in its
                // current state, so only a PDF attachment is possible.
                chkXml.Visibility = Visibility.Hidden;
                chkXml.IsChecked = false;
                chkPdf.IsEnabled = false;
                txtSubject.Text = "Predračun " + _izdavalac.Name + "-" + CurrentEntity.BrojRacuna + "-" + "za" + "-" + CurrentEntity.Kupac.Name;
            }
            else
            {
                txtSubject.Text = _izdavalac.Name + "-" + CurrentEntity.BrojRacuna + "-" + "za" + "-" + CurrentEntity.Kupac.Name;
            }


        }


        /// <summary>
        /// The send button must be added to the blade's ToolbarCommands before CreateButtons builds
        /// the toolbar for that blade Id.
        /// </summary>
        private void ToolbarSetup()
        {
            ToolbarButton sendButton = new ToolbarButton
            {
                Name = "AddPrilog",
                Title = "Pošalji email",
                Icon = ResourcesUI.SendIcon
            };

            sendButton.Click += OnSendEmailButtonClick;
            _currentBlade.ToolbarCommands.Add(sendButton);

            ToolbarCommands.CreateButtons(_currentBlade.Id);

        }

    }
}
