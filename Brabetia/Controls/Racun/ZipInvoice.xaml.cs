/*
 * Imports invoices from a zip archive of XML files, stores each as a new invoice, and sends them
 * to SEF with a generated PDF. OnGetInvoicesButtonClick parses every entry into an
 * InvoiceViewModel and registers buyers whose PIB is not yet known. It then gives each invoice a
 * fresh number and Id, saves it and adds it to _listOfInvoices, the list that the grid, the search
 * box and refresh all work from. SendInvoicesClick turns each listed invoice into transport, XML,
 * HTML and PDF form and hands it to Send, which posts it with the configured API key and records
 * the returned ids. OnLoaded must run InitBlade first, since it sets the blade, the list and the
 * API details.
 */
namespace Brabetia.Controls.Racun
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    using Brabetia.UI.Core;
    using Brabetia.Business.Contracts;
    using Brabetia.Business.Core;
        using Brabetia.Business.Repo;
    using Brabetia.Business.Repo.Extensions;
    using Brabetia.Business.ViewModel;
    using Brabetia.UI.Contracts;
    using ToastNotifications.Messages;
    using DigitalnaFaktura.Transport;
    using Business.Core.Enums;
    using System.Xml.Serialization;
    using MessageBox = System.Windows.MessageBox;
    using System.Xml;
    using System.IO;


    using System.IO.Compression;
    using System.Windows.Forms;
    using System.Configuration;
    using Brabetia.Business.Core.Extension;
    using SEF;
    using SEF.Enums;

    /// <summary>
    /// Interaction logic for ZipInvoice.xaml
    /// </summary>
    public partial class ZipInvoice : BaseUserControl
    {
        private Blade _currentBlade;
        /// <summary>
        /// Invoices imported in this session. Refresh rebuilds this list, and the search filters
        /// it.
        /// </summary>
        private List<InvoiceViewModel> _listOfInvoices;
        /// <summary>
        /// SEF connection settings; Send checks ApiKeySecret before posting.
        /// </summary>
        private ApiViewModel _api;
        public ZipInvoice()
        {
            InitializeComponent();
        }

        #region Methods

        private void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.InvoiceName.ZipInvoiceList.ToString());
            _listOfInvoices = new List<InvoiceViewModel>();
            _api = new ApiViewModel();

            // The fresh ApiViewModel is replaced by the details stored in settings.
            _api = _app.Settings.GetApiDetails();

            ToolbarSetup();
        }

        private X509Certificate2 GetCertificate()
        {
           

                // The "DefaultCert" setting names the certificate. When it is missing, the
                // certificate settings blade opens beside this one and an empty certificate is
                // returned, which the caller's Handle check turns away.
                string selectedCert = _app.Settings.GetSettingValue("DefaultCert");
                X509Certificate2 cert = new X509Certificate2();
                if (selectedCert == null)
                {
                    var blade = new Blade
                    {
                        Id = BladeEnums.SettingsName.Cert.ToString(),
                        Header = "Podešavanja sertifikata",
                        MinWidth = 940
                    };

                    var settingsCert = new Brabetia.Controls.Config.Cert();

                    blade.Content = settingsCert;

                    this.Blades.ShowBlade(blade, _currentBlade);
                }
                else
                {
                    cert = _app.Settings.GetCertificate(selectedCert);
                }

                return cert;
           
        }

        private void ToolbarSetup()
        {
            var btnGetInvoices = new ToolbarButton
            {
                Name = "GetInvoices",
                Title = "Preuzmi račune",
                Icon = ResourcesUI.InvoiceIcon,
            };

            btnGetInvoices.Click += this.OnGetInvoicesButtonClick;

            _currentBlade.ToolbarCommands.Add(btnGetInvoices);
            
            #region Refresh Command

            var btnRefresh = new ToolbarButton
            {
                Name = "Refresh",
                Title = "Osveži", 
                Icon = ResourcesUI.RefreshIcon
            };

            btnRefresh.Click += this.OnRefreshButtonClick;

            _currentBlade.ToolbarCommands.Add(btnRefresh);

            #endregion
            #region Send Command

            var btnSend = new ToolbarButton
            {
                Name = "Send",
                Title = "Pošalji fakture",
                Icon = ResourcesUI.SendIcon,
            };

            btnSend.Click += this.SendInvoicesClick;
            // Send starts disabled; the import handler enables it once the list holds at least one
            // invoice.
            btnSend.IsEnabled = false;

            _currentBlade.ToolbarCommands.Add(btnSend);

            #endregion

            // Runs after all three buttons are added, because CreateButtons builds the toolbar
            // from the blade's ToolbarCommands.
            this.ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        /// <summary>
        /// Adds up Ukupno, PoreskaOsnovica and IznosPdv over the invoice's Stavke into local
        /// totals.
        /// </summary>
        private void TotalCost(ref InvoiceViewModel invoice)
        {
            var items = invoice.Stavke;
            decimal ukupanIznos;
            decimal ukupanPdv;
            decimal poreskaOsnovica;
            ukupanIznos = 0;
            ukupanPdv = 0;
            poreskaOsnovica = 0;
            foreach (var a in items)
            {
                ukupanIznos += a.Ukupno;
                poreskaOsnovica += a.PoreskaOsnovica;
                ukupanPdv += a.IznosPdv;
            }
        }

        async void Send(Racun racun, string primaoci, byte[] pdfInBytes, InvoiceViewModel invoice, X509Certificate2 cert)
        {
            // The spinner starts before the key check, and StopSpin sits after both branches, so
            // it stops on every path, including a missing key or a caught exception.
            ToolbarCommands.StartSpin();

            if(string.IsNullOrWhiteSpace(_api.ApiKeySecret))
            {
                notifier.ShowError("Niste podesili DF konekciju!");
            }
            else
            {
                try
                {
                    // The PDF travels twice: embedded in the racun as Base64 and passed to the
                    // client as raw bytes.
                    racun.PdfImage = Convert.ToBase64String(pdfInBytes);
                    var sefClient = new SefClient(ConfigurationManager.AppSettings["SefHost"], _api.ApiKeySecret);
                    // The racun becomes a UBL 2.1 XML document. The request id comes from
                    // InvoiceRequest by the invoice Id, and the last argument is "Yes" or "No"
                    // from the buyer's SaljeSeUCRF flag.
                    var response = await sefClient.SendInvoice(racun.ToUblInvoice21().ToXmlDocument(), pdfInBytes, _app.InvoiceRequest.GetRequestIdForInvoice(invoice.Id), invoice.Kupac.SaljeSeUCRF ? "Yes" : "No");
                    // On success the returned InvoiceId and SalesInvoiceId and the current time
                    // are stored through UpdateInvoiceStatus. Otherwise the server's message is
                    // shown.
                    if (response.Status == RequestStatus.Success)
                    {
                        invoice.InvoiceId = response.Data["InvoiceId"].ToString();
                        invoice.SalesInvoiceId = response.Data["SalesInvoiceId"].ToString();
                        invoice.DatumSlanja = DateTime.Now;
                        _app.Invoice.UpdateInvoiceStatus(invoice);
                        notifier.ShowSuccess($"Uspešno ste poslali račun {invoice.BrojRacuna}! ");
                    }
                    else
                    {
                        notifier.ShowError(response.Message);
                    }
                }
                catch (Exception e)
                {
                    // Any exception is logged to a file and replaced by a generic SEF settings
                    // error.
                    Log.LogToFile(e);
                    notifier.ShowError("Greska prilikom slanja fakture. Proverite SEF podešavanja!");
                }
            }

            ToolbarCommands.StopSpin();
        }

        #endregion

        #region Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        private void SendInvoicesClick(object sender, RoutedEventArgs e)
        {
            // Send is started without awaiting, so the loop moves to the next invoice as soon as
            // Send reaches its first await.
            foreach (var invoice in _listOfInvoices)
            {
                Brabetia.Business.Core.ViewModel.FirmViewModel firm = _app.Settings.GetFirmDetails();
                // Firm details are reread for each invoice, and the selected current account is
                // set to the firm's TekRacun.
                firm.SelectedTekRacun = firm.TekRacun;

                var racun = _app.Invoice.ToTransportRacun(invoice, firm, invoice.Kupac);            

                XmlDocument invoiceXml = _app.Invoice.ConvertInvoiceObjectToXML(racun);
                // The XML gets extra nodes: the supplier's note, the total amount written in
                // words, and the author's full name.
                invoiceXml.AddPartnerDescriptionNode(invoice.Dobavljac.Napomena);
                invoiceXml.AddStringToNumberNode(NumberToString.NumberToWord(invoice.UkupanIznos));
                        invoiceXml.AddInvoiceAutorNode(firm.AutorName + " " + firm.AutorLastname);

                        // The XSL named by the "SelectedScreen" setting turns the XML into HTML,
                        // which is then rendered to PDF.
                        var screen = Brabetia.Business.Core.Resources.GetXSLFile(_app.Settings.GetSettingValue("SelectedScreen"));

                        string xmlToHtml = _app.Invoice.TransformXMLToHTML(invoiceXml, screen, "");

                        byte[] pdf = _app.Invoice.GeneratePDF(xmlToHtml);

                        string primaoci = invoice.Kupac.EMail;

                        X509Certificate2 cert = GetCertificate();

                        // The certificate is fetched per invoice and must have a handle and a
                        // serial number. Otherwise an error is shown and the invoice is skipped.
                        if (cert != null && cert.Handle != IntPtr.Zero && !string.IsNullOrWhiteSpace(cert.SerialNumber))
                        {
                            Send(racun, primaoci, pdf, invoice, cert);
                        }
                        else
                        {
                            notifier.ShowError("Niste izabrali sertifikat! ");
                        }         
            }
        }

        private void OnGetInvoicesButtonClick(object sender, RoutedEventArgs e)
        {
            /*Otvaranje dijalog box prozora*/
            var open = new OpenFileDialog();

            open.Filter = "Zip Files(*.zip)|*.zip|Rar Files (*.rar)|*.rar";
            if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ZipArchive zip;
                try
                {
                    // An InvalidDataException means the file is not a zip archive. Returning here
                    // also skips the Send button update at the end.
                    zip = ZipFile.OpenRead(open.FileName);
                }
                catch (InvalidDataException)
                {
                    notifier.ShowError("Izabrana datoteka nije zip arhiva!");
                    return;
                }
                // The using block disposes the archive after all of its entries are read.
                using (zip)
                {
                    foreach (var entry in zip.Entries)
                    {
                        byte[] filebytes = new byte[0];
                        using (var stream = entry.Open())
                        using (var ms = new MemoryStream())
                        {
                            stream.CopyTo(ms);
                            filebytes = ms.ToArray();
                        }

                        var xml = new XmlDocument();
                        // With a null resolver, external resources referenced by the document are
                        // not fetched.
                        xml.XmlResolver = null;
                        
                        // Each entry is decoded as UTF-8 text, and a leading byte-order-mark
                        // character is trimmed so that it does not precede the XML.
                        string doc = Encoding.UTF8.GetString(filebytes).TrimStart('\uFEFF');
                        xml.LoadXml(doc);

                        var invoice = _app.Invoice.XmlToInvoiceViewModel(xml);

                        PartnerViewModel partner;
                        // A buyer whose PIB is unknown is added to the partner table; either way
                        // the invoice keeps its parsed Kupac.
                        if (!_app.Partner.CheckPibExist(invoice.Kupac.PIB))
                        {
                            partner = new PartnerViewModel();
                            partner = invoice.Kupac;

                            _app.Partner.AddToPartnerTable(partner);
                        }
                        else
                        {
                            partner = invoice.Kupac;
                        }

                        // Dobavljac is loaded by the buyer's PIB, and the place of issue is taken
                        // from the buyer's Place.
                        invoice.Dobavljac = _app.Partner.GetPartnerByPib(partner.PIB);
                        invoice.MestoIzdavanja = partner.Place;
                        // The number is read from "InvoiceJson", and SaveNumberJson("InvoiceJson")
                        // is called after each read, once per entry.
                        invoice.BrojRacuna = _app.Settings.GetNumberJson("InvoiceJson");
                        invoice.Id = _app.Invoice.GenereteID().ToString("N");
                        invoice.Tip = InvoiceType_F.Racun.ToString();
                        _app.Settings.SaveNumberJson("InvoiceJson");
                        TotalCost(ref invoice);
                        _app.Invoice.AddToInvoice(invoice);
                        _listOfInvoices.Add(invoice);
                    }
                }

                dgInvoices.ItemsSource = null;
                dgInvoices.ItemsSource = _listOfInvoices;
                notifier.ShowSuccess("Uspešno ste učitali bazu!");
            }

            // This also runs when the dialog is cancelled, leaving Send enabled only if the list
            // is non-empty.
            ToolbarCommands.tbBtnGrid.Children.OfType<System.Windows.Controls.Button>().FirstOrDefault(a => a.Name == "Send").IsEnabled = _listOfInvoices.Count > 0;
        }

        private void OnRefreshButtonClick(object sender, RoutedEventArgs e)
        {
            // Each listed invoice is reloaded from storage by its Id, then the current search
            // filter is reapplied.
            _listOfInvoices = _listOfInvoices.Select(a => _app.Invoice.GetInvoiceById(a.Id)).ToList();
            txtSearch_TextChanged(this, null);
        }
        #endregion

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // BrojRacuna and the buyer name match the search text without regard to case, while
            // PIB matches it exactly; empty text keeps every invoice.
            List<InvoiceViewModel> invoices = _listOfInvoices.Where(x => x.BrojRacuna.ToLower().Contains(txtSearch.Text.ToLower()) || x.Kupac.Name.ToLower().Contains(txtSearch.Text.ToLower()) || x.Kupac.PIB.Contains(txtSearch.Text)).ToList();
            dgInvoices.ItemsSource = null;
            dgInvoices.ItemsSource = invoices;
        }

        private void dgInvoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
