/*
 * Edits one invoice inside a blade and drives its whole life cycle: entering data, validating,
 * saving, rendering to PDF, and sending to SEF with later status checks, cancel and storno. The
 * InvoiceViewModel lives in the hosting blade's Entity and is re-read through CurrentEntity, so
 * every child blade that receives it edits the same object. _invoiceType comes from the parent
 * blade's HelpEntity and picks the toolbar, the numbering sequence, the visible panels and the SEF
 * endpoints. OnLoaded must run first: it calls InitBlade (which resolves the blade, partner and
 * issuer, builds the toolbar and refreshes totals), then FillGRID and FillComboBox. Save, PDF and
 * send all share one pipeline: MapInvoice copies the form into the entity, then the transport
 * invoice, XML, XSL-to-HTML and PDF are built, and for sending a UBL document is produced.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.JediniceMere;
using Brabetia.Business.Core.ViewModel;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.PoreskaKategorija;
using Brabetia.UI.Core;
using Newtonsoft.Json;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CoreComponentTypes;
using SEF;
using SEF.Enums;
using static System.Windows.Application;
using static Brabetia.UI.Core.BladeEnums;
using Brabetia.Business.Core.Extension;
using Brabetia.Data.Entity;
using Contacts = Brabetia.Business.Contracts;
using Brabetia.Business.Repo;
using Newtonsoft.Json.Linq;
using CyrillicConvert;
using Brabetia.UI.Data;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Racun
{
    /// <summary>
    /// Interaction logic for Invoice.xaml
    /// </summary>
    public partial class Invoice : BaseUserControl
    {
        
        /// <summary>
        /// Hosting blade, resolved in InitBlade. Its Entity is the edited InvoiceViewModel and its
        /// ToolbarCommands list feeds the toolbar, so every member except the constructor needs
        /// InitBlade to have run.
        /// </summary>
        private Blade _currentBlade;

        /// <summary>
        /// Refreshed on every CurrentEntity read. CreateCard reads this field directly, so it
        /// depends on CurrentEntity having been read just before, as MapInvoice does inside
        /// SaveInvoice.
        /// </summary>
        private InvoiceViewModel _currentEntity;

        /// <summary>
        /// Partner shown in the header. It feeds Check (BudzetskiKorisnik), MapInvoice (loaded
        /// again by Id) and the SaljeSeUCRF flag sent to SEF. FillGRID does nothing while it is
        /// null.
        /// </summary>
        private PartnerViewModel _partner;
        /// <summary>
        /// Issuer firm details from settings. SelectedTekRacun starts as TekRacun and is replaced
        /// when the user picks another account in cmbTekuciRacunNaplata.
        /// </summary>
        private FirmViewModel _izdavalac;
        /// <summary>
        /// Loaded only for a new outgoing invoice or Preracun, and bound to the account combo only
        /// when there is more than one account.
        /// </summary>
        private List<Settings> _tekuciRacuni;
        /// <summary>
        /// Name of an InvoiceType_F member taken from the parent blade's HelpEntity. Null or empty
        /// mostly acts as Racun. OnMakeInvoiceButtonClick switches it from Preracun to Racun.
        /// </summary>
        private string _invoiceType;
        /// <summary>
        /// Filled in InitBlade from _app.PoreskaIzuzeca; the choice made in cmbPoreskoOslobodjenje
        /// is kept in the next field.
        /// </summary>
        private List<PoreskoIzuzeceViewModel> _poreskaIzuzeca;
        private PoreskoIzuzeceViewModel _selektovanPoreskoIzuzece;

        /// <summary>
        /// Created lazily by SefClient; read it only through that property.
        /// </summary>
        private ISefClient _sefClient;
        /// <summary>
        /// Cache behind JedMereList; it stays null after a failed read, so the next access tries
        /// the file again.
        /// </summary>
        private List<JedinicaMere> _jedMereList;

        /// <summary>
        /// Invoice ctor.
        /// </summary>
        public Invoice()
        {
            // Only the XAML tree is built here; blade-dependent state is set up in OnLoaded
            // through InitBlade.
            InitializeComponent();
        }

        /// <summary>
        /// Invoice current entity model.
        /// </summary>
        public InvoiceViewModel CurrentEntity
        {
            // Not cached: each read takes the blade's current Entity. It yields null whenever the
            // entity is not an InvoiceViewModel, including the short window in
            // OnMakeInvoiceButtonClick where Entity is set to null.
            get
            {
                _currentEntity = _currentBlade.Entity as InvoiceViewModel;
                return _currentEntity;
            }
        }

        /// <summary>
        /// SEF api client
        /// </summary>
        public ISefClient SefClient
        {
            get
            {
                // Built once from the "SefHost" app setting and the stored API key secret; later
                // changes to either are not seen by this instance.
                if (_sefClient == null)
                {
                    var host = ConfigurationManager.AppSettings["SefHost"];
                    var api = _app.Settings.GetApiDetails();
                    _sefClient = new SefClient(host, api.ApiKeySecret);
                }
                return _sefClient;
            }
        }

        public List<JedinicaMere> JedMereList
        {
            get
            {
                // Reads the units-of-measure JSON file on first use. On any failure the exception
                // is logged and null is returned instead of being rethrown.
                try
                {
                    if(_jedMereList == null)
                    {
                        string json = File.ReadAllText(Brabetia.Business.Core.Resources.JediniceMereJson);
                        _jedMereList = JsonConvert.DeserializeObject<List<JedinicaMere>>(json);
                    }
                }
                catch (Exception ex) 
                {
                    Log.LogToFile(ex);
                }
                return _jedMereList;
            }
        }

        /// <summary>
        /// Rebuilds the toolbar from scratch for the current state: no entity yet, one of the
        /// outgoing types (Racun, RacunAutomatskiIzracunPDV, AvansniRacun), Preracun, UlazniRacun,
        /// or an entity with no type. Example: a Racun with an InvoiceId and EFakStatus "Sent" gets
        /// Status, Cancel, PDF and Email. Called after save, send, status, delete and Preracun
        /// conversion.
        /// </summary>
        public void ToolbarSetup()
        {
            // New-invoice toolbar. InitBlade calls ToolbarSetup before it creates the entity, and
            // OnMakeInvoiceButtonClick clears Entity on purpose to land here.
            if(_currentBlade.Entity==null)
            {
                ToolbarCommands.tbBtnGrid.Children.Clear();
                _currentBlade.ToolbarCommands.Clear();

                var saveButton = new ToolbarButton()
                {
                    Name = "Save",
                    Title = "Sačuvaj",
                    Icon = ResourcesUI.SaveIcon
                };
                saveButton.Click += InvoiceSave;

                var refreshButton = new ToolbarButton()
                {
                    Name = "Refresh",
                    Title = "Osveži",
                    Icon = ResourcesUI.RefreshIcon
                };
                refreshButton.Click += OnRefreshButtonClick;

                var newItem = new ToolbarButton()
                {
                    Name = "Add",
                    Title = "Nova stavka",
                    Icon = ResourcesUI.AddIcon
                };
                newItem.Click += OnAddButtonClick;

                // In this branch Entity is null, so the PDF button starts disabled.
                // EnablePdfButton turns it on later, once items exist or after a successful save.
                var pdfButton = new ToolbarButton()
                {
                    Name = "PDF",
                    Title = "Štampaj",
                    Icon = ResourcesUI.PdfIcon,
                    IsEnabled = _currentBlade.Entity != null
                };
                pdfButton.Click += OnPdfButtonClick;

                _currentBlade.ToolbarCommands.Add(saveButton);
                _currentBlade.ToolbarCommands.Add(refreshButton);
                _currentBlade.ToolbarCommands.Add(newItem);
                _currentBlade.ToolbarCommands.Add(pdfButton);

            }
            else if (!string.IsNullOrEmpty(_invoiceType))
            {
                // Outgoing types share one layout, driven by whether SEF has returned an InvoiceId
                // and by EFakStatus.
                if (_invoiceType == InvoiceType_F.Racun.ToString() || _invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() || _invoiceType == InvoiceType_F.AvansniRacun.ToString())
                {
                    ToolbarCommands.tbBtnGrid.Children.Clear();
                    _currentBlade.ToolbarCommands.Clear();

                    // Saved but not yet sent: it can be sent, printed or deleted.
                    if (string.IsNullOrWhiteSpace(CurrentEntity.InvoiceId))
                    {
                        var sendButton = new ToolbarButton()
                        {
                            Name = "Send",
                            Title = "Pošalji",
                            Icon = ResourcesUI.SendIcon
                        };
                        sendButton.Click += OnSendButtonClick;

                        var pdfButton = new ToolbarButton()
                        {
                            Name = "PDF",
                            Title = "Štampaj",
                            Icon = ResourcesUI.PdfIcon,
                            IsEnabled = _currentBlade.Entity != null
                        };
                        pdfButton.Click += OnPdfButtonClick;

                        var deleteButton = new ToolbarButton()
                        {
                            Name = "Delete",
                            Title = "Obriši",
                            Icon = ResourcesUI.DeleteIcon
                        };
                        deleteButton.Click += OnDeleteButtonClick;

                        _currentBlade.ToolbarCommands.Add(sendButton);
                        _currentBlade.ToolbarCommands.Add(pdfButton);
                        _currentBlade.ToolbarCommands.Add(deleteButton);
                    }
                    
                    // After SEF has issued an InvoiceId, Status comes first, then at most one
                    // action chosen by EFakStatus, then PDF and Email.
                    if (!string.IsNullOrEmpty(CurrentEntity.InvoiceId))
                    {
                        var statusButton = new ToolbarButton()
                        {
                            Name = "Status",
                            Title = "Status",
                            Icon = ResourcesUI.StatusIcon,
                            IsEnabled = _currentBlade.Entity != null
                        };
                        statusButton.Click += OnStatusButtonClick;

                        _currentBlade.ToolbarCommands.Add(statusButton);

                        // Cancel is offered only while the invoice is SentToSef or Sent.
                        if (CurrentEntity.EFakStatus == InvoiceStatusType.SentToSef.ToString() ||
                            CurrentEntity.EFakStatus == InvoiceStatusType.Sent.ToString())
                        {
                            var cancelButton = new ToolbarButton()
                            {
                                Name = "Cancel",
                                Title = "Otkaži",
                                Icon = ResourcesUI.CancelIcon,
                                IsEnabled = _currentBlade.Entity != null
                            };
                            cancelButton.Click += OnCancelButtonClick;

                            _currentBlade.ToolbarCommands.Add(cancelButton);
                        }
                        else if (CurrentEntity.EFakStatus == InvoiceStatusType.Approved.ToString() || //odobrena
                            CurrentEntity.EFakStatus == InvoiceStatusType.Accepted.ToString() ||
                            CurrentEntity.EFakStatus == InvoiceStatusType.Rejected.ToString())
                        {
                            var banButton = new ToolbarButton()
                            {
                                Name = "Storno",
                                Title = "Storno",
                                Icon = ResourcesUI.BanIcon,
                                IsEnabled = _currentBlade.Entity != null
                            };
                            banButton.Click += OnStornoButtonClick;

                            _currentBlade.ToolbarCommands.Add(banButton);
                        }
                        else if (CurrentEntity.EFakStatus == InvoiceStatusType.Draft.ToString())
                        {
                            var sendButton = new ToolbarButton()
                            {
                                Name = "Send",
                                Title = "Pošalji",
                                Icon = ResourcesUI.SendIcon
                            };
                            sendButton.Click += OnSendButtonClick;

                            _currentBlade.ToolbarCommands.Add(sendButton);
                        }
                        
                        var pdfButtonReadyData = new ToolbarButton()
                        {
                            Name = "PDF",
                            Title = "Štampaj",
                            Icon = ResourcesUI.PdfIcon,
                            IsEnabled = _currentBlade.Entity != null
                        };
                        pdfButtonReadyData.Click += OnPdfButtonClick;

                        var emailButton = new ToolbarButton()
                        {
                            Name = "Email",
                            Title = "Email",
                            Icon = ResourcesUI.AtIcon
                        };
                        emailButton.Click += OnEmailButtonClick;

                        _currentBlade.ToolbarCommands.Add(pdfButtonReadyData);
                        _currentBlade.ToolbarCommands.Add(emailButton);
                    }
                }
                // A Preracun cannot be sent; it is turned into a regular invoice through
                // OnMakeInvoiceButtonClick.
                if (_invoiceType == InvoiceType_F.Preracun.ToString())
                {
                    ToolbarCommands.tbBtnGrid.Children.Clear();
                    _currentBlade.ToolbarCommands.Clear();

                    var makeInvoiceButton = new ToolbarButton()
                    {
                        Name = "MakeInvoice",
                        Title = "Napravi račun",
                        Icon = ResourcesUI.CopyInvoce,
                    };
                    makeInvoiceButton.Click += OnMakeInvoiceButtonClick;

                    var pdfButtonReadyData = new ToolbarButton()
                    {
                        Name = "PDF",
                        Title = "Štampaj",
                        Icon = ResourcesUI.PdfIcon,
                        IsEnabled = _currentBlade.Entity != null
                    };
                    pdfButtonReadyData.Click += OnPdfButtonClick;

                    var emailButton = new ToolbarButton()
                    {
                        Name = "Email",
                        Title = "Email",
                        Icon = ResourcesUI.AtIcon
                    };
                    emailButton.Click += OnEmailButtonClick;

                    _currentBlade.ToolbarCommands.Add(makeInvoiceButton);
                    _currentBlade.ToolbarCommands.Add(pdfButtonReadyData);
                    _currentBlade.ToolbarCommands.Add(emailButton);
                }
                // Incoming invoice: the PDF and XML come from SEF through PurchaseInvoiceId, so
                // there is no save or send here.
                if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                {
                    _currentBlade.ToolbarCommands.Clear();
                    var viewPdfInvoice = new ToolbarButton()
                    {
                        Name = "ViewInvoice",
                        Title = "Vidi PDF",
                        Icon = ResourcesUI.PdfIcon,
                    };
                    viewPdfInvoice.Click += ViewPdfInvoice_Click;

                    var statusButton = new ToolbarButton()
                    {
                        Name = "Status",
                        Title = "Status",
                        Icon = ResourcesUI.StatusIcon,
                        IsEnabled = _currentBlade.Entity != null
                    };
                    statusButton.Click += OnStatusButtonClick;

                    var izveziUblButton = new ToolbarButton()
                    {
                        Name = "IzveziXml",
                        Title = "Izvezi XML",
                        Icon = ResourcesUI.FileCodeO,
                        IsEnabled = _currentBlade.Entity != null
                    };
                    izveziUblButton.Click += OnIzveziUblXmlClick;

                    var emailButton = new ToolbarButton()
                    {
                        Name = "Email",
                        Title = "Email",
                        Icon = ResourcesUI.AtIcon
                    };
                    emailButton.Click += OnEmailButtonClick;

                    _currentBlade.ToolbarCommands.Add(viewPdfInvoice);
                    _currentBlade.ToolbarCommands.Add(statusButton);
                    _currentBlade.ToolbarCommands.Add(izveziUblButton);
                    _currentBlade.ToolbarCommands.Add(emailButton);
                }
            }
            else
            {
                // Entity present but no type: only Send, and only while nothing has been sent.
                ToolbarCommands.tbBtnGrid.Children.Clear();
                _currentBlade.ToolbarCommands.Clear();
                if (string.IsNullOrWhiteSpace(CurrentEntity.InvoiceId))
                {
                    var sendButton = new ToolbarButton()
                    {
                        Name = "Send",
                        Title = "Pošalji",
                        Icon = ResourcesUI.SendIcon
                    };
                    sendButton.Click += OnSendButtonClick;

                    _currentBlade.ToolbarCommands.Add(sendButton);
                }
            }
            // Renders the command list into tbBtnGrid for this blade id. It must run after the
            // list is complete, and EnablePdfButton works only after it.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void ContextMenuOnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // Stops the toolbar spinner when the context menu loses mouse capture.
            ToolbarCommands.StopSpin();
        }

        private void EnablePdfButton(bool isenabled)
        {
            // Finds the rendered button named "PDF" in the grid; when the current toolbar has
            // none, the call does nothing.
            var button = ToolbarCommands.tbBtnGrid.Children.OfType<Button>()
                .FirstOrDefault(a => a.Name == "PDF");

            if (button != null)
            {
                button.IsEnabled = isenabled;
            }
        }

        /// <summary>
        /// Create new contaxt menu
        /// </summary>
        private ContextMenu CreateSaveContextMenu()
        {
            // Save menu. "Sačuvaj i pošalji kupcu" is added only for Racun or when no type is set;
            // "Sačuvaj" is always added. Each item also subscribes ContextClick after the save
            // handler, so the save runs first and then the menu is closed and the spinner stopped.
            var myContext = new ContextMenu();
            myContext.Name = "myContext";

            if (!string.IsNullOrEmpty(_invoiceType))
            {
                if (_invoiceType == InvoiceType_F.Racun.ToString())
                {
                    MenuItem invoiceSend = new MenuItem();
                    invoiceSend.Header = "Sačuvaj i pošalji kupcu";
                    invoiceSend.Click += InvoiceSaveAndSend;
                    invoiceSend.Click += ContextClick;
                    myContext.Items.Add(invoiceSend);
                }
            }
            else
            {
                MenuItem invoiceSend = new MenuItem();
                invoiceSend.Header = "Sačuvaj i pošalji kupcu";
                invoiceSend.Click += InvoiceSaveAndSend;
                invoiceSend.Click += ContextClick;
                myContext.Items.Add(invoiceSend);
            }

            MenuItem invoiceSaveReadyToSend = new MenuItem();
            invoiceSaveReadyToSend.Header = "Sačuvaj";
            invoiceSaveReadyToSend.Click += InvoiceSave;
            invoiceSaveReadyToSend.Click += ContextClick;

            myContext.Items.Add(invoiceSaveReadyToSend);
            return myContext;
        }

        /// <summary>
        /// Initialize blade state.
        /// </summary>
        private void InitBlade()
        {
            // Any exception during setup is logged and the remaining initialization steps are
            // skipped.
            try
            {
                // Finds this control's blade by the InvoiceName.Invoice id; all later steps rely
                // on it.
                _currentBlade = CurrentBlade(InvoiceName.Invoice.ToString());
                SetupStackPanels();

                if (_currentBlade.ParentBlade.HelpEntity != null)
                {
                    // The invoice type travels on the parent blade (the list that opened this
                    // one), not on this blade.
                    _invoiceType = _currentBlade.ParentBlade.HelpEntity.ToString();
                }
                
                _izdavalac = _app.Settings.GetFirmDetails();
                // Default collection account; cmbTekuciRacunNaplata_Selected may replace it.
                _izdavalac.SelectedTekRacun = _izdavalac.TekRacun;
                // Runs before a new entity is created below, so a new invoice gets the
                // Save/Refresh/Add/PDF toolbar.
                ToolbarSetup();

                if (_currentBlade.HelpEntity != null)
                {
                    if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
                    {
                        lblPartner.Text = "DOBAVLJAČ";
                    }
                    else
                    {
                        lblPartner.Text = "KUPAC";
                    }
                }
                else
                {
                    lblPartner.Text = "KUPAC";
                }

                // Display title of the type. A null type falls back to Racun; a string that is not
                // an InvoiceType_F name makes Enum.Parse throw, which the catch below logs.
                string invTip = EnumHelper.GetDescription((InvoiceType_F)Enum.Parse(typeof(InvoiceType_F), _invoiceType ?? InvoiceType_F.Racun.ToString()));
                if (_currentBlade.Entity == null)
                {
                    // New invoice: an empty view model is put on the blade and stamped with the
                    // type and its Latin and Cyrillic titles.
                    _currentBlade.Entity = new InvoiceViewModel();
                    CurrentEntity.DokTip = _invoiceType;
                    CurrentEntity.DokTipTitle = invTip;
                    CurrentEntity.DokTipTitleCir = invTip.ToSerbianCyrilic();

                    // New invoices preselect the VAT-date option whose Value is "35" from the list
                    // FillComboBox adds.
                    cmbDatumObracunaPDV.SelectedValue = "35";

                    if(_invoiceType == InvoiceType_F.Racun.ToString() ||
                        _invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() ||
                        _invoiceType == InvoiceType_F.AvansniRacun.ToString() || _invoiceType == InvoiceType_F.Preracun.ToString())
                    {
                        // Example: with three configured accounts the label and combo are shown
                        // with the firm's TekRacun selected; with one account they keep their XAML
                        // visibility.
                        _tekuciRacuni = _app.Settings.GetAllTekuciRacuni();
                        if(_tekuciRacuni.Count > 1)
                        {
                            cmbTekuciRacunNaplata.Visibility = Visibility.Visible;
                            lblTekuciRacunNaplata.Visibility = Visibility.Visible;

                            cmbTekuciRacunNaplata.ItemsSource = _tekuciRacuni;
                            cmbTekuciRacunNaplata.SelectedValue = _izdavalac.TekRacun;
                        }
                    }
                    // Preracun and RacunAutomatskiIzracunPDV move the account label and combo to
                    // fixed offsets in the layout.
                    if (_invoiceType == InvoiceType_F.Preracun.ToString())
                    {
                        lblTekuciRacunNaplata.Margin = new Thickness(5, 502, 0, 0);
                        cmbTekuciRacunNaplata.Margin = new Thickness(5, 525, 0, 0);
                    }
                    if (_invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString())
                    {
                        lblTekuciRacunNaplata.Margin = new Thickness(5, 610, 0, 0);
                        cmbTekuciRacunNaplata.Margin = new Thickness(5, 635, 0, 0);
                    }
                }
                else
                {
                    // Existing invoice: the stored VAT-date option is restored, and type and
                    // titles are re-stamped from the current _invoiceType.
                    cmbDatumObracunaPDV.SelectedValue = CurrentEntity.DatumObracunaPDV?.ToString();

                    CurrentEntity.DokTip = _invoiceType;
                    CurrentEntity.DokTipTitle = invTip;
                    CurrentEntity.DokTipTitleCir = invTip.ToSerbianCyrilic();
                    // Resolves each item's unit code to its Latin name. Example: a code found in
                    // JedMereList shows NameSrbLtn; an unknown code shows the code itself. If the
                    // list could not be loaded, FirstOrDefault throws and the catch below logs it.
                    CurrentEntity.Stavke.ForEach(s =>
                    {
                        var jedMere = JedMereList.FirstOrDefault(a => a.Code == s.JedinicaMere);
                        if(jedMere != null)
                        {
                            s.JedinicaMereName = jedMere.NameSrbLtn;
                        }
                        else
                        {
                            s.JedinicaMereName = s.JedinicaMere;
                        }
                    });
                }

                // Advance-invoice attachments apply only to Racun; any other type, including null,
                // collapses the panel.
                if (_invoiceType != InvoiceType_F.Racun.ToString())
                {
                    avansniRacuniBorder.Visibility = Visibility.Collapsed;
                }

                // Partner priority: the invoice's stored Dobavljac if it has an Id, otherwise a
                // PartnerViewModel held by the parent blade, otherwise Dobavljac as it is
                // (possibly null).
                _partner = CurrentEntity.Dobavljac?.Id != null ? CurrentEntity.Dobavljac : _currentBlade.ParentBlade.Entity as PartnerViewModel ?? CurrentEntity.Dobavljac;
                _poreskaIzuzeca = _app.PoreskaIzuzeca.GetList();
                // Fills the counters and totals for the entity prepared above.
                OnRefreshButtonClick(this, null);
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
        }

        private void SetupStackPanels()
        {
            // Preracun hides the attachments, tax-category and advance panels. Check validates tax
            // categories only while pdvKategorijeStackBorder is visible, so a Preracun skips that
            // check.
            if (_currentBlade.HelpEntity?.ToString() == InvoiceType_F.Preracun.ToString())
            {
                priloziStackBorder.Visibility = Visibility.Hidden;
                pdvKategorijeStackBorder.Visibility = Visibility.Hidden;
                avansniRacuniBorder.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Copies the totals computed by the view model into the summary fields, formatted with "N"
        /// (culture group separators and default decimals). Both txtUkupanIznos and txtIznosBezPDV
        /// show UkupnoBezPdv.
        /// </summary>
        private void TotalCost()
        {
            var ukupnoBezPDV = CurrentEntity.UkupnoBezPdv;
            var ukupnoAvansaOsnovica = CurrentEntity.UkupnoAvansaOsnovica;
            var ukupnoAvansaPDV = CurrentEntity.UkupnoAvansaPDV;
            var ukupnoPDV = CurrentEntity.UkupanPDV;
            var ukupnoSaPDV = CurrentEntity.UkupanIznos;
            var ukupnoAvansa = CurrentEntity.UkupnoAvansa;

            txtUkupanIznos.Text = ukupnoBezPDV.ToString("N");     //ukupan iznos bez pdv
            txtIznosBezPDV.Text = ukupnoBezPDV.ToString("N");     // ukupan iznos bez pdv
            txtIznosPDV.Text = ukupnoPDV.ToString("N"); // Iznos pdv

            // The advance rows appear only when at least one advance invoice is attached;
            // otherwise they are hidden but still take up space.
            if (CurrentEntity.AvansniRacun.Count > 0)
            {
                SeparatorAvansLevo.Visibility = Visibility.Visible;
                SeparatorAvansDesno.Visibility = Visibility.Visible;
                lblAvansaUkupno.Visibility = Visibility.Visible;
                lblPdvAvansaUkupno.Visibility = Visibility.Visible;
                txtAvansaUkupno.Visibility = Visibility.Visible;
                txtPDVAvansaUkupno.Visibility = Visibility.Visible;
                txtAvansaUkupno.Text = ukupnoAvansaOsnovica.ToString("N"); // Iznos avansa
                txtPDVAvansaUkupno.Text = ukupnoAvansaPDV.ToString("N");// Iznos pdv avansa
            }
            else
            {
                SeparatorAvansLevo.Visibility = Visibility.Hidden;
                SeparatorAvansDesno.Visibility = Visibility.Hidden;
                lblAvansaUkupno.Visibility = Visibility.Hidden;
                lblPdvAvansaUkupno.Visibility = Visibility.Hidden;
                txtAvansaUkupno.Visibility = Visibility.Hidden;
                txtPDVAvansaUkupno.Visibility = Visibility.Hidden;
            }

            // Example: UkupanIznos 12,000.00 with UkupnoAvansa 2,400.00 shows 9,600.00 to pay.
            txtZaUplatu.Text = (ukupnoSaPDV - ukupnoAvansa).ToString("N"); // Za uplatu

        }

        /// <summary>
        /// Pushes the entity into the form, filling defaults for new invoices. Nothing happens
        /// while _partner is null. Called from OnLoaded and again after each successful status
        /// fetch.
        /// </summary>
        private void FillGRID()
        {
            if (_partner!=null)
            {
                lblPartnerName.Text = _partner.Name;
                lblPartnerAddress.Text = _partner.Address1;
                lblPartnerPIB.Text = _partner.PIB;
                lblPartnerZip.Text = _partner.Zip +" "+ _partner.Place;

                // A missing issue date defaults to now and is also the base for the default due
                // date below.
                if (CurrentEntity.DatumIzdavanja != null)
                {
                    dpIzdavanje.SelectedDate = CurrentEntity.DatumIzdavanja;
                }else
                {
                    dpIzdavanje.SelectedDate = DateTime.Now;
                }

                // Due date: the stored one if present; hidden for UlazniRacun without one;
                // otherwise issue date plus the "Valuta" setting in days. Example: "15" gives
                // issue date + 15 days; an unparsable setting parses as 0, giving the issue date
                // itself.
                if (CurrentEntity.Valuta != null)
                {
                    dpValuta.SelectedDate = CurrentEntity.Valuta;
                    dpValuta.Visibility = Visibility.Visible;
                    lblDatumDospeca.Visibility = Visibility.Visible;
                }
                else if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                {
                    dpValuta.Visibility = Visibility.Collapsed;
                    lblDatumDospeca.Visibility = Visibility.Collapsed;
                }
                else
                {
                    int.TryParse(_app.Settings.GetSettingValue("Valuta"), out int valuta);
                    dpValuta.SelectedDate = dpIzdavanje.SelectedDate.Value.AddDays(valuta);
                }

                // Turnover date: stored value, hidden for UlazniRacun without one, else now.
                if (CurrentEntity.DatumPrometa != null)
                {
                    dpPromet.SelectedDate = CurrentEntity.DatumPrometa;
                    dpPromet.Visibility = Visibility.Visible;
                    lblDatumPrometa.Visibility = Visibility.Visible;
                }
                else if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                {
                    dpPromet.Visibility = Visibility.Collapsed;
                    lblDatumPrometa.Visibility = Visibility.Collapsed;
                }
                else
                {
                    dpPromet.SelectedDate = DateTime.Now;
                }

                // A stored number marks a saved invoice: number, offer number and SEF status are
                // shown. A rejected Racun also shows the rejection comment from InvoiceStatus.
                if (CurrentEntity.BrojRacuna != null)
                {
                    txtBrojRacuna.Text = CurrentEntity.BrojRacuna;
                    txtBrPonude.Text = CurrentEntity.BrPonude;
                    lblSefStatus.Content = CurrentEntity.EFakStatus;

                    if(_invoiceType == InvoiceType_F.Racun.ToString())
                    {
                        if (CurrentEntity.EFakStatus == InvoiceStatusType.Rejected.ToString())
                        {
                            infoBorder.Visibility = Visibility.Visible;

                            lblInfoTitle.Content = "Razlog Odbijanja:";
                            lblInfoBody.Content = CurrentEntity.InvoiceStatus?.Comment;
                        }
                        else
                        {
                            infoBorder.Visibility = Visibility.Hidden;
                        }
                    }
                }
                else
                {
                    // New invoice: the next number is only read here from the settings sequences.
                    // SaveInvoice calls the matching Save method after a successful save, and a
                    // Preracun uses its own sequence.
                    if (_invoiceType == InvoiceType_F.Preracun.ToString())
                    {
                        txtBrojRacuna.Text = _app.Settings.GetPreInvoiceNumberJson();
                    }
                    else
                    {
                        if (_invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() || _invoiceType == InvoiceType_F.AvansniRacun.ToString())
                        {
                            // BrojRacunaNacin equal to "true" in any letter case selects the
                            // year-based sequence; these two types also pass their type to
                            // GetNumberJsonYear.
                            if (_app.Settings.GetPodesavanjaDokumenataDetails().BrojRacunaNacin.ToLower() == "true")
                            {
                                txtBrojRacuna.Text = _app.Settings.GetNumberJsonYear("InvoiceJsonYear", (InvoiceType_F)Enum.Parse(typeof(InvoiceType_F), _invoiceType));
                            }
                            else
                            {
                                txtBrojRacuna.Text = _app.Settings.GetNumberJson("InvoiceJson");
                            }
                        }
                        else
                        {
                            var jsonItem = new PodesavanjaDokumentaViewModel();
                            jsonItem = _app.Settings.GetPodesavanjaDokumenataDetails();

                            if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                            {
                                // Incoming invoices take the same sequences with a "UR-" prefix,
                                // e.g. "UR-" followed by what GetNumberJson("InvoiceJson")
                                // returns.
                                if (jsonItem.BrojRacunaNacin.ToLower() == "true")
                                {
                                    txtBrojRacuna.Text = "UR-" + _app.Settings.GetNumberJsonYear("InvoiceJsonYear");
                                }
                                else
                                {
                                    txtBrojRacuna.Text = "UR-" + _app.Settings.GetNumberJson("InvoiceJson");
                                }
                            }
                            else
                            {
                                if (_app.Settings.GetPodesavanjaDokumenataDetails().BrojRacunaNacin.ToLower() == "true")
                                {
                                    txtBrojRacuna.Text = _app.Settings.GetNumberJsonYear("InvoiceJsonYear");
                                }
                                else
                                {
                                    txtBrojRacuna.Text = _app.Settings.GetNumberJson("InvoiceJson");
                                }
                            }
                        }
                    }
                }

                if (CurrentEntity.MestoIzdavanja != null)
                {
                    txtMestoIzdavanja.Text = CurrentEntity.MestoIzdavanja;
                }
                else
                {
                    // The default place from settings is filled only for Racun; other types keep
                    // the field empty.
                    if (_invoiceType == InvoiceType_F.Racun.ToString())
                    {
                        txtMestoIzdavanja.Text = _app.Settings.GetSettingValue("Place");
                    }
                }

                // Only a new invoice gets an Id, a GUID in "N" format (32 hex digits, no dashes),
                // and a Tip. Tip copies _invoiceType for the known types and is Racun when no type
                // is set; e.g. AvansniRacun gives Tip "AvansniRacun".
                if (CurrentEntity.Id == null)
                {
                    CurrentEntity.Id = _app.Invoice.GenereteID().ToString("N");
                    if (!string.IsNullOrEmpty(_invoiceType))
                    {
                        if (_invoiceType == InvoiceType_F.Racun.ToString())
                        {
                            CurrentEntity.Tip = InvoiceType_F.Racun.ToString();
                        }
                        if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                        {
                            CurrentEntity.Tip = InvoiceType_F.UlazniRacun.ToString();
                        }
                        if (_invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString())
                        {
                            CurrentEntity.Tip = InvoiceType_F.RacunAutomatskiIzracunPDV.ToString();
                        }
                        if (_invoiceType == InvoiceType_F.AvansniRacun.ToString() || _invoiceType == InvoiceType_F.Preracun.ToString())
                        {
                            CurrentEntity.Tip = _invoiceType;
                        }
                    }
                    else
                    {
                        CurrentEntity.Tip = InvoiceType_F.Racun.ToString();
                    }
                }

                txtNapomena.Text = CurrentEntity.Napomena;
                // Payment terms default to the "UsloviPlacanja" setting, except for incoming
                // invoices, which stay empty.
                txtUsloviPlacanja.Text = CurrentEntity.UsloviPlacanja ?? (_invoiceType == InvoiceType_F.UlazniRacun.ToString() ? null : _app.Settings.GetSettingValue("UsloviPlacanja"));

                txtBrPonude.Text = CurrentEntity.BrPonude;
            }
        }

        private void FillComboBox()
        {
            // Each item pairs a display Name with the code stored as DatumObracunaPDV; MapInvoice
            // reads the selected Value back.
            cmbDatumObracunaPDV.Items.Add(new { Name = "Prema datumu prometa", Value = "35" });
            cmbDatumObracunaPDV.Items.Add(new { Name = "Prema datumu plaćanja", Value = "432" });
            cmbDatumObracunaPDV.Items.Add(new { Name = "Prema datumu izdavanja", Value = "3" });
        }

        /// <summary>
        /// Data validation method
        /// </summary>
        private bool Check()
        {
            var complete = true;
            if (string.IsNullOrWhiteSpace(txtBrojRacuna.Text))
            {
                txtBrojRacuna.BorderBrush = Brushes.Red;
                complete = false;
            }
            if (dpIzdavanje.SelectedDate == null)
            {
                dpIzdavanje.BorderBrush = Brushes.Red;
                complete = false;
            }
            if (dpPromet.SelectedDate == null && dpPromet.Visibility == Visibility.Visible)
            {
                dpPromet.BorderBrush = Brushes.Red;
                complete = false;
            }
            if (dpValuta.SelectedDate == null && dpValuta.Visibility == Visibility.Visible)
            {
                dpValuta.BorderBrush = Brushes.Red;
                complete = false;
            }
            if (_partner.BudzetskiKorisnik == true && string.IsNullOrEmpty(txtBrPonude.Text))
            {
                txtBrPonude.BorderBrush = Brushes.Red;
                complete = false;
            }

            if (!complete)
            {
                notifier.ShowWarning("Morate popuniti obavezna polja!");
            }

            // Every tax category used on items, other than "S", must also be listed in
            // PoreskeKategorije. Example: items in "S" and "E" with an empty list fail with one
            // error for 'E'. Items all in "S" skip the loop; the || short-circuit avoids indexing
            // an empty group list.
            var poreskaGroup = CurrentEntity.Stavke.GroupBy(a => a.TaxCategory).ToList();
            if(pdvKategorijeStackBorder.Visibility == Visibility.Visible && (poreskaGroup.Count != 1 || poreskaGroup[0].Key != "S"))
            {
                foreach (var kat in poreskaGroup)
                {
                    if (kat.Key != "S" && 
                        CurrentEntity.PoreskeKategorije.FirstOrDefault(a => a.TaxCategory == kat.Key) == null)
                    {
                        complete = false;
                        notifier.ShowError($"Poreska kategorija '{kat.Key}' definisana na stavci nije dodata na fakturu!");
                    }
                }
            }

            return complete;
        }

        /// <summary>
        /// Returns false only when persisting throws. If Check fails, nothing is saved but true is
        /// still returned, so callers that need valid data run Check first.
        /// </summary>
        private bool SaveInvoice()
        {
            ToolbarCommands.StartSpin();
            if (Check())
            {
                // MapInvoice needs Check to have passed, since it reads the issue date's Value.
                MapInvoice();
                var jsonItem = new PodesavanjaDokumentaViewModel();
                jsonItem = _app.Settings.GetPodesavanjaDokumenataDetails();
                try
                {
                    _app.Invoice.AddToInvoice(CurrentEntity);
                    notifier.ShowSuccess("Uspešno sačuvan račun!");
                    // Commits the sequence that FillGRID read: Preracun uses its own counter;
                    // other types use the year-based or plain one, depending on BrojRacunaNacin.
                    if(_invoiceType != InvoiceType_F.Preracun.ToString())
                    {
                        if (jsonItem.BrojRacunaNacin.ToLower() == "true")
                        {
                            _app.Settings.SaveNumberJsonYear("InvoiceJsonYear");
                        }
                        else
                        {
                            _app.Settings.SaveNumberJson("InvoiceJson");
                        }
                    }
                    else
                    {
                        _app.Settings.SavePreInvoiceNumberJson();
                    }
                    // Ledger entry first, then the toolbar is rebuilt. Entity is now set, so the
                    // outgoing Send/PDF/Delete toolbar replaces the Save toolbar.
                    CreateCard();
                    ToolbarSetup();
                }
                catch (Exception ex)
                {
                    notifier.ShowError(ex.Message.ToString());
                    ToolbarCommands.StopSpin();
                    Log.LogToFile(ex);
                    return false;
                }
                // PDF is enabled only after ToolbarSetup has rendered the new buttons.
                EnablePdfButton(true);
            }
            ToolbarCommands.StopSpin();
            return true;
        }

        /// <summary>
        /// Copies the form into the entity and updates the stored invoice, with the spinner shown
        /// meanwhile.
        /// </summary>
        private void UpdateInvoice()
        {
            ToolbarCommands.StartSpin();
            MapInvoice();
            _app.Invoice.UpdateInvoice(CurrentEntity);
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Copies form values into the entity. Dobavljac and Kupac are both loaded from the
        /// repository by _partner.Id. SelectedDate.Value and SelectedValue need an issue date and a
        /// VAT-date option to be set, which Check and InitBlade's preselection provide.
        /// </summary>
        private void MapInvoice()
        {
            CurrentEntity.Dobavljac = _app.Partner.GetPartnerById(_partner.Id);
            CurrentEntity.Kupac = _app.Partner.GetPartnerById(_partner.Id);

            CurrentEntity.BrojRacuna = txtBrojRacuna.Text;
            CurrentEntity.MestoIzdavanja = txtMestoIzdavanja.Text;
            CurrentEntity.UsloviPlacanja = txtUsloviPlacanja.Text;
            CurrentEntity.Napomena = txtNapomena.Text;
            CurrentEntity.BrPonude = txtBrPonude.Text;
            CurrentEntity.Valuta = dpValuta.SelectedDate;
            CurrentEntity.DatumPrometa = dpPromet.SelectedDate;
            CurrentEntity.DatumIzdavanja = dpIzdavanje.SelectedDate.Value;
            CurrentEntity.DatumObracunaPDV = cmbDatumObracunaPDV.SelectedValue.ToString();
        }

        /// <summary>
        /// Adds a partner card entry with running balance = previous balance + Demand − Debt.
        /// Example: previous 1,000; a Racun of 500 gives Debt 500, so the balance is 500; an
        /// UlazniRacun of 500 gives Demand 500, so the balance is 1,500. AvansniRacun and Preracun
        /// get no entry; other types get one but do not set Debt or Demand here.
        /// </summary>
        private void CreateCard()
        {
            if (_invoiceType != InvoiceType_F.AvansniRacun.ToString() && _invoiceType != InvoiceType_F.Preracun.ToString())
            {
                CardViewModel cardItem = new CardViewModel();
                cardItem.Id = _app.Card.GenerateCardId().ToString();
                cardItem.PartnerId = _currentEntity.Dobavljac.Id;
                cardItem.DocumentType = EnumHelper.GetDescription(Brabetia.Business.Core.Enums.DocumentType.Izlazni);
                cardItem.DocumentNumber = _currentEntity.BrojRacuna;
                cardItem.CreateDate = System.DateTime.Now.Date;
                cardItem.DocumentDate = _currentEntity.DatumIzdavanja;
                // The previous balance is read before the new row is inserted, so the new row
                // carries the updated running balance.
                var prevBalance = _app.Card.GetSalod(cardItem.PartnerId);

                if (!string.IsNullOrEmpty(_invoiceType))
                {
                    if (_invoiceType == InvoiceType_F.Racun.ToString())
                    {
                        cardItem.DocumentType = EnumHelper.GetDescription(Brabetia.Business.Core.Enums.DocumentType.Izlazni);
                        cardItem.Debt = _currentEntity.UkupanIznos;
                        cardItem.Demand = 0;
                    }
                    if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                    {
                        cardItem.DocumentType = EnumHelper.GetDescription(Brabetia.Business.Core.Enums.DocumentType.Ulazni);
                        cardItem.Debt = 0;
                        cardItem.Demand = _currentEntity.UkupanIznos;
                    }
                }

                cardItem.Balance = prevBalance + cardItem.Demand - cardItem.Debt;

                _app.Card.AddToCardTable(cardItem);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it: they continue, and may stop the spinner, while
        /// the request is still running, and all failures are handled inside. On success, the SEF
        /// ids and send time are stored, the status is fetched and the toolbar is rebuilt.
        /// </summary>
        private async void Send(string xml, byte[] pdfInBytes, string requestId, string saljeseucrf)
        {
            ToolbarCommands.StartSpin();
            try
            {
                var response = await SefClient.SendInvoice(xml, pdfInBytes, requestId, saljeseucrf);
                if (response.Status == RequestStatus.Success)
                {
                    // InvoiceId and SalesInvoiceId come from the response Data. The toolbar and
                    // the status button depend on them from now on.
                    CurrentEntity.InvoiceId = response.Data["InvoiceId"].ToString();
                    CurrentEntity.SalesInvoiceId = response.Data["SalesInvoiceId"].ToString();
                    CurrentEntity.DatumSlanja = DateTime.Now;
                    _app.Invoice.UpdateInvoiceStatus(CurrentEntity);
                    notifier.ShowSuccess($"Uspešno ste poslali račun! ");
                    GetStatus(CurrentEntity.SalesInvoiceId);
                    ToolbarSetup();
                }
                else if (response.Status == RequestStatus.Error || response.Status == RequestStatus.BadRequest)
                {
                    //odgovor ima elemente kao sto je message u sebi
                    string msg = response.Message;
                    notifier.ShowError(msg);
                    // On Error or BadRequest, InvoiceRequest updates the request id stored for
                    // this invoice, which the send paths read with GetRequestIdForInvoice before
                    // each Send.
                    _app.InvoiceRequest.UpdateRequestId(CurrentEntity.Id);
                }
                else if (response.Status == RequestStatus.Exception)
                {
                    string msg = response.Message;
                    notifier.ShowError(msg);
                }
            }
            catch (Exception e)
            {
                Log.LogToFile(e);
                // Failures are written both to the log file and to the event log before the user
                // sees a generic SEF-settings message.
                EventLogger.WriteLog(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                notifier.ShowError("Greska prilikom slanja fakture. Proverite SEF podešavanja!");
                ToolbarCommands.StopSpin();
                return;
            }
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Asks SEF for the status by id: the sales endpoint for outgoing types, the purchase
        /// endpoint for UlazniRacun. On success it stores the status on the entity, persists it,
        /// refills the form and refreshes the parent list. The toolbar is rebuilt only when the
        /// parent blade shows an InvoiceList.
        /// </summary>
        public async void GetStatus(string salesInvoiceId)
        {
            ToolbarCommands.StartSpin();
            try
            {
                var response = new RequestResult<JObject>();
                if (_invoiceType == InvoiceType_F.Racun.ToString() || _invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() || _invoiceType == InvoiceType_F.AvansniRacun.ToString())
                {
                    response = await SefClient.GetStatus(salesInvoiceId);
                }
                else if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                {
                    response = await SefClient.GetStatusPurchaseInvoice(salesInvoiceId);
                }

                if (response.Status == RequestStatus.Success)
                {
                    // The JSON payload becomes an InvoiceStatus; its Status drives EFakStatus,
                    // which ToolbarSetup and FillGRID read.
                    var status = JsonConvert.DeserializeObject<InvoiceStatus>(response.Data.ToString());
                    CurrentEntity.InvoiceStatus = status;
                    CurrentEntity.EFakStatus = status.Status.ToString();

                    if (_invoiceType == InvoiceType_F.Racun.ToString() || _invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() || _invoiceType == InvoiceType_F.AvansniRacun.ToString())
                    {
                        var statusSerialized = JsonConvert.SerializeObject(status).ToString();
                        // Outgoing invoices also store the full status serialized as JSON next to
                        // the status text and the last-modified time; purchase invoices store only
                        // the latter two.
                        _app.Invoice.UpdateSaleInvoiceStatus(salesInvoiceId, status.Status.ToString(),
                            status.LastModifiedUtc, statusSerialized);
                    }
                    else if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
                    {
                        _app.Invoice.UpdatePurchaseInvoiceStatus(salesInvoiceId, status.Status.ToString(), status.LastModifiedUtc);
                    }
                    
                    FillGRID();
                    notifier.ShowSuccess($"Uspešno ste dobili status računa! ");
                    var invoiceListContent = _currentBlade.ParentBlade.Content as InvoiceList;
                    if (invoiceListContent != null)
                    {
                        invoiceListContent.OnRefreshButtonClick(this, null);
                        ToolbarSetup();
                    }

                }
                else if (response.Status == RequestStatus.Error)
                {
                    //odgovor ima elemente kao sto je message u sebi
                    string msg = response.Message;
                    notifier.ShowError(msg);
                }
                else if (response.Status == RequestStatus.Exception)
                {
                    string msg = response.Message;
                    notifier.ShowError(msg);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                notifier.ShowError("Greska prilikom slanja zahteva.");
                ToolbarCommands.StopSpin();
                return;
            }
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Save-and-send from the Save menu. Guards in order: items exist, Check passes, the number
        /// is not yet used for this type (Racun when no type), the save succeeds, and SEF has not
        /// issued an InvoiceId. It then renders the PDF and posts the UBL invoice with it.
        /// </summary>
        private void InvoiceSaveAndSend(object sender, RoutedEventArgs e)
        {
            if (CurrentEntity.Stavke.Count > 0)
            {
                if (Check())
                {
                    bool provera = false;
                    if (!string.IsNullOrEmpty(_invoiceType))
                    {
                        provera = _app.Invoice.CheckInvoiceNumberExist(txtBrojRacuna.Text, _invoiceType);
                    }
                    else
                    {
                        provera = _app.Invoice.CheckInvoiceNumberExist(txtBrojRacuna.Text, InvoiceType_F.Racun.ToString());
                    }

                    if (!provera)
                    {
                        if (SaveInvoice())
                        {
                            if (string.IsNullOrWhiteSpace(CurrentEntity.InvoiceId))
                            {
                                // Transport model built from the entity, issuer and partner; both
                                // the XSL/PDF rendering and the UBL conversion start from it.
                                var ttRacun = _app.Invoice.ToTransportRacun(CurrentEntity, _izdavalac, _partner);

                                // The partner found by the buyer's PIB supplies the Napomena text
                                // written into the partner description node.
                                var tmpDobavljac = _app.Partner.GetPartnerByPib(ttRacun.Kupac.Pib);
                                XmlDocument xDocInvoice = new XmlDocument();
                                xDocInvoice = _app.Invoice.ConvertInvoiceObjectToXML(ttRacun);
                                // Adds the total written out in words and the responsible person's
                                // name as extra nodes the template can use.
                                xDocInvoice.AddStringToNumberNode(NumberToString.NumberToWord(CurrentEntity.UkupanIznos));
                                xDocInvoice.AddInvoiceAutorNode(ttRacun.OdgovornoLice.PunoIme);
                                string strInvoice = "";
                                // The XSL template depends on the "SelectedScreen" setting;
                                // without one, sending stops here.
                                string xslPath = Brabetia.Business.Core.Resources.GetXSLFile(_app.Settings.GetSettingValue("SelectedScreen"));
                                if (string.IsNullOrEmpty(xslPath))
                                {
                                    notifier.ShowError("Šablon za fakturu nije izabran!");
                                    ToolbarCommands.StopSpin();
                                    return;
                                }

                                if (!string.IsNullOrEmpty(_invoiceType))
                                {
                                    // Preracun leaves out the partner description; every other
                                    // type, and no type, includes it.
                                    if(_invoiceType != InvoiceType_F.Preracun.ToString())
                                    {
                                        xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                                    }

                                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, _invoiceType);
                                }
                                else
                                {
                                    xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, "");
                                }

                                var pdfInBytes = _app.Invoice.GeneratePDF(strInvoice);
                                // PdfImage is set before the UBL conversion below, so the
                                // conversion sees the rendered PDF as base64.
                                ttRacun.PdfImage = Convert.ToBase64String(pdfInBytes);

                                var ublXmlInvoice = ttRacun.ToUblInvoice21().ToXmlDocument();

                                var requestId = _app.InvoiceRequest.GetRequestIdForInvoice(CurrentEntity.Id);

                                // SEF receives "Yes" or "No" from the partner's SaljeSeUCRF flag.
                                var saljeseucrf = _partner.SaljeSeUCRF ? "Yes" : "No";

                                Send(ublXmlInvoice, pdfInBytes, requestId, saljeseucrf);
                            }
                            else
                            {
                                notifier.ShowWarning("Račun je već poslat! ");
                            }
                        }
                    }
                    else
                    {
                        notifier.ShowWarning("Već postoji račun sa datim brojem računa! ");
                    }
                }
                else
                {
                    notifier.ShowWarning("Morate popuniti obavezna polja!");
                }
            }
            else
            {
                notifier.ShowError("Nije omogućeno čuvanje! Nemate nijednu stavku! ");
            }
        }

        private void InvoiceSaveAndSign(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Plain save with the same guards as save-and-send, without rendering or sending.
        /// </summary>
        private void InvoiceSave(object sender, RoutedEventArgs e)
        {
            if(CurrentEntity.Stavke.Count > 0)
            {
                if (Check())
                {
                    bool provera = false;
                    if (!string.IsNullOrEmpty(_invoiceType))
                    {
                        provera = _app.Invoice.CheckInvoiceNumberExist(txtBrojRacuna.Text, _invoiceType);
                    }
                    else
                    {
                        provera = _app.Invoice.CheckInvoiceNumberExist(txtBrojRacuna.Text, InvoiceType_F.Racun.ToString());
                    }

                    if (!provera)
                    {
                        SaveInvoice();
                    }
                    else
                    {
                        notifier.ShowWarning("Već postoji račun sa datim brojem računa! ");
                    }
                }
            }
            else
            {
                notifier.ShowError("Nije omogućeno čuvanje! Nemate nijednu stavku! ");
            }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).ContextMenu.IsOpen = true;
        }

        private void ContextClick(object sender, RoutedEventArgs e)
        {
            // Closes and hides the menu and stops the spinner; it runs after the save handler on
            // the same item.
            var menuItem = sender as MenuItem;
            var contextmenu = menuItem.Parent as ContextMenu;
            contextmenu.IsOpen = false;
            contextmenu.Visibility = Visibility.Hidden;
            ToolbarCommands.StopSpin();
        }

        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            // Opens an item editor blade with an empty ItemViewModel, as a child of this blade.
            ToolbarCommands.StartSpin();
            var blade = new Blade();
            blade.Id = ItemName.Stavka.ToString();
            blade.Header = "Nova stavka";
            blade.MinWidth = 260;

            var item = new ItemViewModel();

            blade.Entity = item;
            var itemControl = new Stavka.Item();

            blade.Content = itemControl;
            Blades.ShowBlade(blade, _currentBlade, true);
            ToolbarCommands.StopSpin();
        }

        private void OnStornoButtonClick(object sender, RoutedEventArgs e)
        {
            // After a Yes, a ConfirmDialog blade carries the Storno command, this invoice, and the
            // messages for a missing reason and for success.
            var result = System.Windows.Forms.MessageBox.Show("Da li ste sigurni da želite da stornirate ovu fakturu?", "Storniranje fakture!", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                var blade = new Blade();
                blade.Id = InvoiceName.ConfirmDialog.ToString();
                blade.Header = "Storniranje fakture";
                blade.MinWidth = 300;
                blade.Entity = new ConfirmDialogViewModel
                {
                    WarningMessage = "Mora biti naveden razlog storniranja!",
                    PopupMessage = "Faktura je uspešno stornirana!",
                    Invoice = CurrentEntity,
                    Command = InvoiceCommandType.Storno,
                    Callback = () => {
                        // Callback work: a reversing card row. Demand is the full total, so with a
                        // previous balance of 500 and a total of 500 the new balance is 1,000. The
                        // number gets a "STORNO_" prefix, and DocumentType here is the enum name
                        // rather than the description CreateCard uses.
                        CardViewModel cardItem = new CardViewModel();
                        cardItem.Id = _app.Card.GenerateCardId().ToString();
                        cardItem.PartnerId = CurrentEntity.Dobavljac.Id;
                        cardItem.DocumentType = Brabetia.Business.Core.Enums.DocumentType.Izlazni.ToString();
                        cardItem.DocumentNumber = "STORNO_"+CurrentEntity.BrojRacuna;
                        cardItem.CreateDate = System.DateTime.Now;
                        cardItem.DocumentDate = CurrentEntity.DatumIzdavanja;
                        cardItem.Debt = 0;
                        cardItem.Demand = CurrentEntity.UkupanIznos;
                        var prevBalance = _app.Card.GetSalod(cardItem.PartnerId);

                        cardItem.Balance = prevBalance + cardItem.Demand - cardItem.Debt;

                        _app.Card.AddToCardTable(cardItem);

                        // The list refresh, status fetch and toolbar rebuild run only when the
                        // parent blade shows an InvoiceList.
                        var invoiceListContent = _currentBlade.ParentBlade.Content as InvoiceList;
                        if (invoiceListContent != null) { 
                            invoiceListContent.OnRefreshButtonClick(this, null);
                            GetStatus(CurrentEntity.SalesInvoiceId);
                            ToolbarSetup();
                        }
                        
                    }
                };
                var confirmDialog = new Brabetia.Controls.Common.ConfirmDialog();

                blade.Content = confirmDialog;
                Blades.ShowBlade(blade, _currentBlade, true);
            }
        }

        /// <summary>
        /// Renders the current form to PDF without saving. Check and MapInvoice run first, so Kupac
        /// is fresh for the transport model. This path also adds the Cyrillic total in words, then
        /// opens the PDF viewer named after the invoice number.
        /// </summary>
        private void OnPdfButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();
            if (Check())
            {
                MapInvoice();
                var ttRacun = _app.Invoice.ToTransportRacun(CurrentEntity, _izdavalac, CurrentEntity.Kupac);
                var tmpDobavljac = _app.Partner.GetPartnerByPib(ttRacun.Kupac.Pib);
                XmlDocument xDocInvoice = new XmlDocument();
                xDocInvoice = _app.Invoice.ConvertInvoiceObjectToXML(ttRacun);
                xDocInvoice.AddStringToNumberNode(NumberToString.NumberToWord(CurrentEntity.UkupanIznos));
                xDocInvoice.AddCirStringToNumberNode(NumberToString.NumberToWord(CurrentEntity.UkupanIznos).ToSerbianCyrilic());
                xDocInvoice.AddInvoiceAutorNode(ttRacun.OdgovornoLice.PunoIme);
                string strInvoice = "";
                string xslPath = Brabetia.Business.Core.Resources.GetXSLFile(_app.Settings.GetSettingValue("SelectedScreen"));
                if (string.IsNullOrEmpty(xslPath))
                {
                    notifier.ShowError("Šablon za fakturu nije izabran!");
                    ToolbarCommands.StopSpin();
                    return;
                }

                if (!string.IsNullOrEmpty(_invoiceType))
                {
                    if (_invoiceType != InvoiceType_F.Preracun.ToString())
                    {
                        xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                    }

                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, _invoiceType);
                }
                else
                {
                    xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, "");
                }

                var pdfInBytes = _app.Invoice.GeneratePDF(strInvoice);
                // The viewer name is derived from the invoice number by ConvertToNameId.
                string nameId = StringExtension.ConvertToNameId(ttRacun.BrojRacuna);
                PDF pdf = new PDF(pdfInBytes, nameId);
                pdf.ShowDialog();
            }
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Public so other code can call it after editing the shared entity. It updates the
        /// counters for items, tax categories, advances and attachments, then the totals. It
        /// enables PDF once items exist but never disables it.
        /// </summary>
        public void OnRefreshButtonClick(object sender, EventArgs e)
        {
            var count = CurrentEntity.Stavke.Count.ToString();

            if(CurrentEntity.Stavke.Count > 0)
            {
                EnablePdfButton(true);
            }

            txbItemsCount.Text = count;
            txbPdvKategorijeCount.Text = CurrentEntity.PoreskeKategorije.Count.ToString();
            txtAvansniRacuniCount.Text = CurrentEntity.AvansniRacun.Count.ToString();
            txtPriloziCount.Text = CurrentEntity.Prilozi.Count().ToString();

            TotalCost();
        }

        /// <summary>
        /// Turns the open Preracun into a Racun in place. PredracunId keeps the old Id; the entity
        /// gets a new Id, a new Racun number, issue date now, turnover date today, and due date
        /// today + "Valuta" days (e.g. 30 gives today + 30). Nothing is persisted until Save, which
        /// then commits the Racun sequence because _invoiceType is now Racun.
        /// </summary>
        private void OnMakeInvoiceButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();
            InvoiceViewModel invItem = null;
            if (_currentBlade.Entity != null)
            {
                invItem = _currentBlade.Entity as InvoiceViewModel;

                _invoiceType = InvoiceType_F.Racun.ToString();

                _currentBlade.HelpEntity = InvoiceType_F.Racun.ToString();
                if (invItem != null)
                {
                    invItem.DokTip = InvoiceType_F.Racun.ToString();
                    invItem.DokTipTitle = EnumHelper.GetDescription(InvoiceType_F.Racun);
                    // CurrentEntity is still the same object as invItem here, since Entity has not
                    // been cleared yet.
                    CurrentEntity.DokTipTitleCir = invItem.DokTipTitle.ToSerbianCyrilic();

                    invItem.Tip = InvoiceType_F.Racun.ToString();
                    invItem.PredracunId = invItem.Id;
                    invItem.Id = _app.Invoice.GenereteID().ToString("N");

                    if (_app.Settings.GetPodesavanjaDokumenataDetails().BrojRacunaNacin.ToLower() == "true")
                    {
                        txtBrojRacuna.Text = _app.Settings.GetNumberJsonYear("InvoiceJsonYear",InvoiceType_F.Racun);
                    }
                    else
                    {
                        txtBrojRacuna.Text = _app.Settings.GetNumberJson("InvoiceJson");
                    }
                    invItem.BrojRacuna = txtBrojRacuna.Text;
                    invItem.DatumIzdavanja = System.DateTime.Now;
                    dpIzdavanje.SelectedDate = invItem.DatumIzdavanja;

                    invItem.DatumPrometa = System.DateTime.Now.Date;
                    dpPromet.SelectedDate = System.DateTime.Now.Date;

                    int.TryParse(_app.Settings.GetSettingValue("Valuta"), out int valuta);
                    invItem.Valuta = System.DateTime.Now.Date.AddDays(valuta);
                    dpValuta.SelectedDate = invItem.Valuta;

                    _currentBlade.Header = invItem.BrojRacuna;
                }
            }
            // Shows the tax-category and advance panels that SetupStackPanels hid for the
            // Preracun.
            if (_invoiceType == InvoiceType_F.Racun.ToString())
            {
                avansniRacuniBorder.Visibility = Visibility.Visible;
                pdvKategorijeStackBorder.Visibility = Visibility.Visible;
            }
            // Entity is cleared only so ToolbarSetup takes the new-invoice branch (Save, Refresh,
            // Add, PDF), then restored at once.
            _currentBlade.Entity = null;
            ToolbarSetup();
            _currentBlade.Entity = invItem;
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// After confirmation, deletes the invoice only while SEF has not issued an InvoiceId; once
        /// an id exists, nothing is deleted and no message is shown.
        /// </summary>
        private void OnDeleteButtonClick(object sender, RoutedEventArgs e)
        {
            var result = System.Windows.Forms.MessageBox.Show("Da li ste sigurni da želite da obrišete ovu fakturu?", "Brisanje fakture!", System.Windows.Forms.MessageBoxButtons.YesNo);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                ToolbarCommands.StartSpin();
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                if (string.IsNullOrEmpty(CurrentEntity.InvoiceId))
                {
                    if(_app.Invoice.DeleteInvoice(CurrentEntity))
                    {
                        var invoiceListContent = _currentBlade.ParentBlade.Content as InvoiceList;
                        if (invoiceListContent != null) {
                            invoiceListContent.OnRefreshButtonClick(this, null);
                            ToolbarSetup();
                        }
                        notifier.ShowSuccess("Faktura je uspešno obrisana!");
                    }
                    else
                    {
                        notifier.ShowError("Došlo je do greške prilikom brisanja fakture!");
                    }
                }
                ToolbarCommands.StopSpin();
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void OnEmailButtonClick(object sender, RoutedEventArgs e)
        {
            // The email dialog receives the entity, the blade's HelpEntity and its ViewBag, so it
            // sees the same type context as this blade.
            var blade = new Blade();
            blade.Id = InvoiceName.Email.ToString();
            blade.Header = "Slanje računa na email";
            blade.MinWidth = 400;
            blade.Entity = CurrentEntity;
            blade.HelpEntity = _currentBlade.HelpEntity;
            blade.ViewBag = _currentBlade.ViewBag;
            var emailDialog = new Email.EmailDialog();

            blade.Content = emailDialog;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        /// <summary>
        /// Sends an already saved invoice when SEF has no InvoiceId or the status is Draft. The
        /// issue date must be today: the user can accept a stored update to now or cancel. Example:
        /// an invoice dated yesterday, answered Yes, is re-dated to now and then sent. The
        /// rendering pipeline matches InvoiceSaveAndSend, using CurrentEntity.Kupac.
        /// </summary>
        public void OnSendButtonClick(object sender, EventArgs e)
        {
            ToolbarCommands.StartSpin();
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            if (string.IsNullOrEmpty(CurrentEntity.InvoiceId) || CurrentEntity.EFakStatus == InvoiceStatusType.Draft.ToString())
            {
                if (CurrentEntity.DatumIzdavanja.Value.Date != System.DateTime.Now.Date)
                {
                    if (System.Windows.Forms.MessageBox.Show($"Datum izdavanja fakture mora da bude današnji dan!{System.Environment.NewLine}Da li želite da ažurirate datum izdavanja prilikom slanja fakture na SEF?", "Storniranje fakture!", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The in-memory date changes only if the stored update reports success;
                        // otherwise sending goes on with the old date.
                        if (_app.Invoice.UpdateDatumIzdavanja(CurrentEntity.Id))
                        {
                            CurrentEntity.DatumIzdavanja = System.DateTime.Now;
                        }
                    }
                    else
                    {
                        ToolbarCommands.StopSpin();
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                        return;
                    }
                }
                var ttInvoice = _app.Invoice.ToTransportRacun(CurrentEntity, _izdavalac, CurrentEntity.Kupac);
                var tmpDobavljac = _app.Partner.GetPartnerByPib(ttInvoice.Kupac.Pib);
                XmlDocument xDocInvoice = new XmlDocument();
                xDocInvoice = _app.Invoice.ConvertInvoiceObjectToXML(ttInvoice);
                xDocInvoice.AddStringToNumberNode(NumberToString.NumberToWord(CurrentEntity.UkupanIznos));
                xDocInvoice.AddInvoiceAutorNode(ttInvoice.OdgovornoLice.PunoIme);
                string strInvoice = "";
                string xslPath = Brabetia.Business.Core.Resources.GetXSLFile(_app.Settings.GetSettingValue("SelectedScreen"));
                if (string.IsNullOrEmpty(xslPath))
                {
                    notifier.ShowError("Šablon za fakturu nije izabran!");
                    ToolbarCommands.StopSpin();
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                    return;
                }

                if (!string.IsNullOrEmpty(_invoiceType))
                {
                    if (_invoiceType != InvoiceType_F.Preracun.ToString())
                    {
                        xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                    }

                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, _invoiceType);
                }
                else
                {
                    xDocInvoice.AddPartnerDescriptionNode(tmpDobavljac.Napomena);
                    strInvoice = _app.Invoice.TransformXMLToHTML(xDocInvoice, xslPath, "");
                }

                var pdfInBytes = _app.Invoice.GeneratePDF(strInvoice);
                ttInvoice.PdfImage = Convert.ToBase64String(pdfInBytes);

                var ublXmlInvoice = ttInvoice.ToUblInvoice21().ToXmlDocument();

                var saljeseucrf = _partner.SaljeSeUCRF ? "Yes" : "No";
                var requestId = _app.InvoiceRequest.GetRequestIdForInvoice(CurrentEntity.Id);

                Send(ublXmlInvoice, pdfInBytes, requestId, saljeseucrf);
            }
            else
            {
                notifier.ShowWarning("Račun je već poslat! ");
            }
            // Because Send is async void, this can run while the request is still in flight; Send
            // stops the spinner again when it finishes.
            ToolbarCommands.StopSpin();
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

        public void OnStatusButtonClick(object sender, EventArgs e)
        {
            // Outgoing types query by SalesInvoiceId and incoming ones by PurchaseInvoiceId; other
            // types do nothing.
            if (_invoiceType == InvoiceType_F.Racun.ToString() || _invoiceType == InvoiceType_F.RacunAutomatskiIzracunPDV.ToString() || _invoiceType == InvoiceType_F.AvansniRacun.ToString())
            {
                GetStatus(CurrentEntity.SalesInvoiceId);
            }
            else if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
            {
                GetStatus(CurrentEntity.PurchaseInvoiceId);
            }
        }

        public async void OnIzveziUblXmlClick(object sender, EventArgs e)
        {
            // Downloads the purchase invoice XML from SEF and lets the user save it under the
            // invoice number. An empty result returns early; GetInvoiceXml has already stopped the
            // spinner and shown the error.
            ToolbarCommands.StartSpin();
            if (_invoiceType == InvoiceType_F.UlazniRacun.ToString())
            {
                string xml = await GetInvoiceXml(CurrentEntity.PurchaseInvoiceId);
                if (string.IsNullOrEmpty(xml))
                {
                    return;
                }

                using (System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog())
                {
                    dlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                    // FilterIndex is 1-based, so 2 preselects "All files"; DefaultExt supplies
                    // ".xml" when the typed name has no extension.
                    dlg.FilterIndex = 2;
                    dlg.FileName = CurrentEntity.BrojRacuna;
                    dlg.DefaultExt = ".xml";
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        File.WriteAllText(dlg.FileName, xml);
                    }
                }
            }
            ToolbarCommands.StopSpin();
        }

        public void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Opens a ConfirmDialog with the Cancel command. Unlike storno, it passes this blade
            // as ParentBlade instead of a Callback.
            var blade = new Blade();
            blade.Id = InvoiceName.ConfirmDialog.ToString();
            blade.Header = "Otkazivanje fakture";
            blade.MinWidth = 300;
            blade.Entity = new ConfirmDialogViewModel
            {
                WarningMessage = "Mora biti naveden razlog otkazivanja!",
                Invoice = CurrentEntity,
                Command = InvoiceCommandType.Cancel,
                ParentBlade = _currentBlade
            };
            var confirmDialog = new Brabetia.Controls.Common.ConfirmDialog();

            blade.Content = confirmDialog;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Order matters: InitBlade sets up blade, type and entity before FillGRID reads them;
            // the VAT-date options are added last.
            InitBlade();
            _app.Item.ResetItemNumber();
            FillGRID();
            FillComboBox();
        }

        private void PdvKategorijeStackPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each panel opens a child blade on the same CurrentEntity instance, so changes made
            // there land directly in this invoice.
            var blade = new Blade();
            blade.Id = PoreskeKategorijeName.ItemList.ToString();
            blade.Header = "Poreske kategorije";
            blade.MinWidth = 400;
            blade.Entity = CurrentEntity;
            var poreskaKategorijaList = new PoreskaKategorijaList();

            blade.Content = poreskaKategorijaList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void InvoiceStackPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var blade = new Blade();
            blade.Id = ItemName.Stavke.ToString();
            blade.Header = "Lista stavki";
            blade.MinWidth = 785;
            blade.Entity = CurrentEntity;
            var itemList = new Stavka.ItemList();

            blade.Content = itemList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void priloziStack_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var blade = new Blade();
            blade.Id = PriloziName.Prilozi.ToString();
            blade.Header = "Priloženi dokumeni";
            blade.MinWidth = 300;
            blade.Entity = CurrentEntity;
            var priloziList = new PriloziList();

            blade.Content = priloziList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void AvansniRacuniStack_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var blade = new Blade();
            blade.Id = PreInvoiceName.Racun.ToString();
            blade.Header = "Priloženi avansni računi";
            blade.MinWidth = 400;
            blade.Entity = CurrentEntity;
            var avansniRacunList = new AvansniRacunList();

            blade.Content = avansniRacunList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Counterpart to Check: leaving a text box clears its red border when it has text and
            // sets it when it is blank.
            TextBox tb = sender as TextBox;
            if (!string.IsNullOrWhiteSpace(tb.Text))
            {
                tb.ClearValue(BorderBrushProperty);
            }
            else
            {
                tb.BorderBrush = Brushes.Red;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // On unload, each child blade's pinned window is removed through _manager.
            _currentBlade.Children.ForEach(x =>
            {
                _manager.RemovePinnedWindow(x);
            });
        }

        private void cmbPoreskoOslobodjenje_Selected(object sender, RoutedEventArgs e)
        {
            var poreskoIzuzeceComboBox = (ComboBox)sender;
            // Keeps the chosen exemption as a PoreskoIzuzeceViewModel; the cast requires the combo
            // items to be of that type.
            _selektovanPoreskoIzuzece = (PoreskoIzuzeceViewModel)poreskoIzuzeceComboBox.SelectedItem;
        }

        private void cmbDatumObracunaPDV_Selected(object sender, RoutedEventArgs e)
        {
            // Selecting a VAT-date option clears any red border on the combo.
            cmbDatumObracunaPDV.ClearValue(BorderBrushProperty);
        }

        /// <summary>
        /// Shows the PDF embedded in an incoming SEF document. The XML can be an Invoice or a
        /// CreditNote, so it is handled as dynamic and cast per type. Example: with document ID "A"
        /// and references "A" and "B", reference "A" is used; with only "B", the first reference is
        /// used.
        /// </summary>
        private async void ViewPdfInvoice_Click(object sender, RoutedEventArgs e)
        {
            string xml = await GetInvoiceXml(CurrentEntity.PurchaseInvoiceId);
            if (string.IsNullOrEmpty(xml))
            {
                return;
            }
            dynamic ublInvoice = xml.ToUblInvoice21();
            if (ublInvoice.AdditionalDocumentReference.Count > 0)
            {
                DocumentReferenceType additionalDocumentReference = null;
                if (xml.DocumentType() == UblDocumentType.Invoice)
                {
                    additionalDocumentReference = ((InvoiceType)ublInvoice).AdditionalDocumentReference
                        .Where(a => (string)a.ID == ((InvoiceType)ublInvoice).ID.Value).FirstOrDefault();
                }
                else if (xml.DocumentType() == UblDocumentType.CreditNote)
                {
                    additionalDocumentReference = ((CreditNoteType)ublInvoice).AdditionalDocumentReference
                        .Where(a => (string)a.ID == ((CreditNoteType)ublInvoice).ID.Value).FirstOrDefault();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Nepoznati tip dokumenta!");
                    return;
                }
                // No reference has the document's own ID, so the first attachment reference is
                // taken instead.
                if (additionalDocumentReference == null)
                {
                    if (xml.DocumentType() == UblDocumentType.Invoice)
                    {
                        additionalDocumentReference = ((InvoiceType)ublInvoice).AdditionalDocumentReference
                            .FirstOrDefault();
                    }
                    else if (xml.DocumentType() == UblDocumentType.CreditNote)
                    {
                        additionalDocumentReference = ((CreditNoteType)ublInvoice).AdditionalDocumentReference
                            .FirstOrDefault();
                    }
                }

                if (additionalDocumentReference != null)
                {
                    try
                    {
                        // Any failure reading the attachment bytes, such as a reference without an
                        // embedded object, is logged and reported as no attached PDF.
                        PDF pdf = new PDF(additionalDocumentReference.Attachment.
                            EmbeddedDocumentBinaryObject.Value, additionalDocumentReference.ID);
                        pdf.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        Log.LogToFile(ex);
                        System.Windows.MessageBox.Show("Ne postoji priložen PDF dokument uz ovu fakturu!");
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Ne postoji priložen PDF dokument uz ovu fakturu!");
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Ne postoji priložen PDF dokument uz ovu fakturu!");
            }
        }

        /// <summary>
        /// Returns the XML on success. Otherwise it shows the SEF message and returns an empty
        /// string, which both callers treat as "stop". The spinner is stopped on both paths.
        /// </summary>
        private async Task<string> GetInvoiceXml(string purchaseInvoiceId)
        {
            ToolbarCommands.StartSpin();
            var result = await SefClient.GetUlaznuFakturuXml(purchaseInvoiceId);
            if (result.Status == RequestStatus.Success)
            {
                ToolbarCommands.StopSpin();
                return result.Data;
            }

            ToolbarCommands.StopSpin();
            notifier.ShowError(result.Message);
            return string.Empty;
        }

        private void onDpPromet_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void onDpValuta_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void cmbTekuciRacunNaplata_Selected(object sender, SelectionChangedEventArgs e)
        {
            // The account value chosen here becomes _izdavalac.SelectedTekRacun, which the
            // transport model receives through _izdavalac when printing or sending.
            var selectedTekRacun = (Settings)((ComboBox)sender).SelectedItem;
            _izdavalac.SelectedTekRacun = selectedTekRacun.SettingsValue;
        }
    }
}
