/*
 * Shows the invoice status changes that SefClient returns for a chosen date range, in one of two
 * modes picked by the current blade's HelpEntity: incoming (UlazniRacun) or outgoing (Racun). On
 * load the control resolves its blade, builds the toolbar, fills the page-size list and sets a
 * default date range. Fetching the changes pages them on the client, and in outgoing mode it also
 * writes each status change into the local sales invoices. Selecting a row downloads that
 * document's UBL XML and caches it in UblXml, UblInvoice and UblDocHeader. The preview, approve,
 * decline and import handlers all work from this cache and from the selected change. In incoming
 * mode, importing checks the invoice's status on SEF, the partner and the partner's card before it
 * writes the invoice and a card entry to the database.
 */
using DigitalnaFaktura.Transport.ViewModel;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Card;
using Brabetia.Controls.Common;
using Brabetia.Controls.Partner;
using Brabetia.UI.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEF;
using SEF.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Serialization;
using ToastNotifications.Messages;
using Brabetia.Controls.Racun;
using SEF.Extensions;
using System.Windows.Forms;
using System.Configuration;
using Brabetia.Business.Core.ViewModel;
using static Brabetia.UI.Core.BladeEnums;
using Card = Brabetia.Data.Entity.Card;
using DocumentType = Brabetia.Business.Core.Enums.DocumentType;
using SEF.Enums;
using Brabetia.Data.Entity;
using System.IO;
using UblSharp;
using System.Threading.Tasks;
using File = System.IO.File;
using MessageBox = System.Windows.Forms.MessageBox;
using Button = System.Windows.Controls.Button;
using DataGrid = System.Windows.Controls.DataGrid;

namespace Brabetia.Controls.Racun
{
    /// <summary>
    /// Interaction logic for ApiInvoiceList.xaml
    /// </summary>
    public partial class ApiInvoiceList : BaseUserControl
    {
        #region Private Props

        /// <summary>
        /// Set by InitBlade on load. Its HelpEntity string decides the mode in every handler, so
        /// OnLoaded must run before any other handler.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Only CurrentPage is used here, and it starts at 1. The paging buttons change it and
        /// TrenutnaStrana reads it.
        /// </summary>
        private InvoiceSearchModel searchModel = new InvoiceSearchModel { CurrentPage = 1 };
        private ApiReceiverViewModel _apiReceiver = new ApiReceiverViewModel();
        /// <summary>
        /// The change selected in incoming mode. Import, approve and decline read its
        /// PurchaseInvoiceId.
        /// </summary>
        private PurchaseChangesResponse selektovanaUlaznaIzmena;
        private SalesChangesResponse selektovanaIzlaznaIzmena;
        private ISefClient _sefClient;

        #endregion Private Props

        #region PUblic Props

        /// <summary>
        /// Built lazily on first access from the SefHost app setting and the stored API key secret.
        /// The instance is then kept for the life of the control, so a changed key is only picked
        /// up by a new control.
        /// </summary>
        public ISefClient SefClient
        {
            get
            {
                if (_sefClient == null)
                {
                    _sefClient = new SefClient(ConfigurationManager.AppSettings["SefHost"], _app.Settings.GetApiDetails().ApiKeySecret);
                }
                return _sefClient;
            }
        }

        /// <summary>
        /// XML of the last selected document. It is an empty string when the download failed.
        /// </summary>
        public string UblXml { get; set; }
        /// <summary>
        /// Declared dynamic because ToUblInvoice21 can give either an invoice or a credit note.
        /// Callers cast it according to DocumentType.
        /// </summary>
        public dynamic UblInvoice { get; set; }
        /// <summary>
        /// Header parsed from UblXml at selection time. Import takes the SalesInvoiceId from it.
        /// </summary>
        public UblDocumentHeaderViewModel UblDocHeader { get; set; }

        #endregion PUblic Props

        #region Konstruktor

        public ApiInvoiceList()
        {
            InitializeComponent();
        }

        #endregion Konstruktor

        #region Metode

        /// <summary>
        /// Clears the toolbar and rebuilds it. The changes and PDF buttons are always added, while
        /// approve, decline and import are added only in incoming mode. All buttons except the
        /// changes button start disabled. Selection later finds them by Name, so those names must
        /// stay in step with dgInvoices_SelectionChanged.
        /// </summary>
        private void ToolbarSetup()
        {
            _currentBlade.ToolbarCommands.Clear();
            //Toolbar

            var toolbarBtn = new ToolbarButton
            {
                Name = "GetAll",
                Title = "Vidi promene",
                Icon = ResourcesUI.CloudDownload
            };
            toolbarBtn.Click += GetAll_Click;
            _currentBlade.ToolbarCommands.Add(toolbarBtn);

            var toolbarBtnPdf = new ToolbarButton
            {
                Name = "ViewInvoice",
                Title = "Vidi PDF",
                Icon = ResourcesUI.Eye,
                IsEnabled = false
            };
            toolbarBtnPdf.Click += ViewInvoice_Click;
            _currentBlade.ToolbarCommands.Add(toolbarBtnPdf);



            if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                // Approve and decline share Approve_Click. The Command in Bag is what tells the
                // handler which action and texts to use.
                var toolbarBtnApprove = new ToolbarButton
                {
                    Name = "ApproveInvoice",
                    Title = "Odobri",
                    Icon = ResourcesUI.CheckSquerO,
                    Bag = new { Command = InvoiceCommandType.Approve },
                    IsEnabled = false
                };
                toolbarBtnApprove.Click += Approve_Click;
                _currentBlade.ToolbarCommands.Add(toolbarBtnApprove);

                var toolbarBtnRejected = new ToolbarButton()
                {
                    Name = "DeclineInvoice",
                    Title = "Odbij fakturu",
                    Icon = ResourcesUI.WindowCloseO,
                    Bag = new { Command = InvoiceCommandType.Decline },
                    IsEnabled = false
                };
                toolbarBtnRejected.Click += Approve_Click;
                _currentBlade.ToolbarCommands.Add(toolbarBtnRejected);

                var toolbarBtnImportInvoice = new ToolbarButton
                {
                    Name = "ImportInvoice",
                    Title = "Uvezi dokument",
                    Icon = ResourcesUI.Download,
                    IsEnabled = false
                };
                toolbarBtnImportInvoice.Click += Import_Click;
                _currentBlade.ToolbarCommands.Add(toolbarBtnImportInvoice);
            }

            // Renders the command list for this blade's Id. It has to come after all buttons are
            // added.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        /// <summary>
        /// Asks SEF for the current status instead of trusting the row's NewInvoiceStatus. When
        /// that request does not succeed, nothing is imported and no message is shown.
        /// </summary>
        private async void Import_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.UblXml))
            {
                var statusFakture = await SefClient.GetStatusPurchaseInvoice(selektovanaUlaznaIzmena.PurchaseInvoiceId.ToString());
                if (statusFakture.Status == RequestStatus.Success)
                {
                    var fakturaStatus = statusFakture.Data.ToObject<InvoiceStatus>();
                    // An invoice that is not Approved is imported only after a Yes answer. In both
                    // cases the fetched status is passed on so its value and LastModifiedUtc get
                    // stored.
                    if (fakturaStatus.Status != InvoiceStatusType.Approved)
                    {
                        DialogResult dialogRes = MessageBox.Show("Da li ste sigurni da želite da uvezete faktutu koja nije odobrena?", "Faktura nije odobrena!", MessageBoxButtons.YesNo);
                        if (dialogRes == System.Windows.Forms.DialogResult.Yes)
                        {
                           ImportInvoiceToDb(fakturaStatus);
                        }
                    }
                    else
                    {
                        ImportInvoiceToDb(fakturaStatus);

                    }
                }
            }
        }
        
        /// <summary>
        /// Runs its checks in this order before any write: duplicate number, known partner,
        /// existing card. Any failed check returns early, so nothing is saved and the user must
        /// start the import again.
        /// </summary>
        private void ImportInvoiceToDb(InvoiceStatus status)
        {
            if (!string.IsNullOrEmpty(this.UblXml))
            {
                InvoiceViewModel invoice;
               

                // Converts the cached UBL object to an InvoiceViewModel by document kind. An
                // unknown kind stops the import.
                if (this.UblXml.DocumentType() == UblDocumentType.Invoice)
                {
                    invoice = ((InvoiceType)UblInvoice).FromUblInvoiceTypeTypeToViewModel();
                }
                else if (this.UblXml.DocumentType() == UblDocumentType.CreditNote)
                {
                    invoice = ((CreditNoteType)UblInvoice).FromUblCreditNoteTypeToViewModel();

                }
                else
                {
                    MessageBox.Show("Nepoznati tip dokumenta!");
                    return;
                }



                invoice.Id = _app.Invoice.GenereteID().ToString("N");
                invoice.PurchaseInvoiceId = selektovanaUlaznaIzmena.PurchaseInvoiceId;
                // Taken from the header cached when the row was selected.
                invoice.SalesInvoiceId = UblDocHeader.SalesInvoiceId;
                // Checks the prefixed number while BrojRacuna is still unprefixed. For example,
                // number 123 is checked as UR-123, the same form that is saved further down.
                if (_app.Invoice.CheckInvoiceEIdExist("UR-" + invoice.BrojRacuna))
                {
                    notifier.ShowWarning("Račun broj " + invoice.BrojRacuna + " od dobavljača " + invoice.Dobavljac.Name + " je već uvežen!");

                    return;
                }

                //Provera da li je dobavljac postoji u bazi ako ne otvori novog partnera

                if (!_app.Partner.CheckPibExist(invoice.Dobavljac.PIB))
                {
                    // With an unknown PIB, Yes opens a new-partner blade pre-filled with that PIB
                    // and No shows a warning. Either way the import stops here.
                    DialogResult dialogRes = MessageBox.Show("Patner čiju fakturu želite da uvezete ne postoji!" + Environment.NewLine + "Da li želite da otvorite novog partnera?", "Ne postoji partner!", MessageBoxButtons.YesNo);
                    if (dialogRes == System.Windows.Forms.DialogResult.Yes)
                    {
                        Blade partnerBlade = new Blade
                        {
                            Id = BladeNames.Sifarnici.ToString(),
                            Header = "Novi partner",
                            MinWidth = 358,
                            HelpEntity = new PartnerViewModel
                            {
                                PIB = invoice.Dobavljac.PIB

                            }


                        };

                        PartnerDetails partnerDetails = new PartnerDetails();
                        partnerBlade.Content = partnerDetails;
                        this.Blades.ShowBlade(partnerBlade, _currentBlade);

                        return;
                    }
                    else if (dialogRes == System.Windows.Forms.DialogResult.No)
                    {
                        notifier.ShowWarning("Faktura NIJE uvezena!");

                        return;
                    }
                }
                else
                {
                    // For a known PIB, the local partner Id replaces the one from the conversion,
                    // because the card lookup and card entry depend on it.
                    invoice.Dobavljac.Id = _app.Partner.GetPartnerByPib(invoice.Dobavljac.PIB).Id;
                }

                //proveravam da li dobavljac ima karticu ako nema otvara se panel za unos pocetnog stanja

                if (_app.Card.GetCardsByPartnerId(invoice.Dobavljac.Id).Count == 0)
                {
                    // When the partner has no card entries yet, the import stops and opens a card
                    // details blade of type Odobrenje to enter the opening balance.
                    notifier.ShowWarning("Morate prvo uneti početno stanje za partnera! ");

                    Blade blade = new Blade
                    {
                        Id = CardName.CardDetails.ToString(),
                        Header = "Početno stanje za " + invoice.Dobavljac.Name,
                        MinWidth = 250,
                        Entity = invoice.Dobavljac,
                        HelpEntity = DocumentType.Odobrenje.ToString(),

                    };

                    CardDetails cardDetails = new CardDetails();

                    blade.Content = cardDetails;
                    this.Blades.ShowBlade(blade, _currentBlade);

                    return;

                }



                // Upisuje se u inv

                invoice.BrojRacuna = "UR-" + invoice.BrojRacuna;
                // The prefix is applied just above this, so the stored number matches the
                // duplicate check.
                _app.Invoice.AddToInvoice(invoice);
                // Stores the SEF status and its last-modified time, as fetched in Import_Click.
                _app.Invoice.UpdatePurchaseInvoiceStatus(invoice.PurchaseInvoiceId, status.Status.ToString(), status.LastModifiedUtc);

                //Upisuje se u dugovnu kartu

                CardViewModel card = new CardViewModel();

                // Each imported invoice adds one card entry for the supplier.
                card.Id = _app.Card.GenerateCardId().ToString();
                card.PartnerId = invoice.Dobavljac.Id;
                card.DocumentType = DocumentType.Ulazni.ToString();
                card.DocumentNumber = invoice.BrojRacuna;
                card.CreateDate = DateTime.Now;
                card.DocumentDate = invoice.DatumIzdavanja;
                card.Debt = 0;
                // The invoice total is booked as Demand, with Debt set to zero.
                card.Demand = invoice.UkupanIznos;
                // The new balance is the previous balance plus Demand minus Debt. For example, a
                // balance of 1000 and a total of 250 give 1250.
                decimal saldo = _app.Card.GetSalod(card.PartnerId);
                card.Balance = saldo + card.Demand - card.Debt;


                _app.Card.AddToCardTable(card);


                notifier.ShowSuccess("Uspešno sačuvan račun!");
            }


        }

        /// <summary>
        /// Parses the header again from UblXml into a local that hides the property. Opens a modal
        /// PDF dialog with the embedded PDF bytes, labelled with UblInvoice.ID when the UBL parsed
        /// and with the header's DocumentId otherwise.
        /// </summary>
        private void ViewInvoice_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.UblXml))
            {
                var UblDocHeader = this.UblXml.ToDocumentHeader();
                PDF pdf;
                if ((UblInvoice != null))
                {
                    pdf = new PDF(UblDocHeader.DocumentPdf.FileBytes, UblInvoice.ID);
                } else
                {
                     pdf = new PDF(UblDocHeader.DocumentPdf.FileBytes, UblDocHeader.DocumentId);
                }
            

                pdf.ShowDialog();
            }


        }

        /// <summary>
        /// Chooses the header and messages from the button's Bag.Command, which is read
        /// dynamically. Passes the command and the selected change's PurchaseInvoiceId to a
        /// ConfirmDialog shown as a child blade.
        /// </summary>
        private void Approve_Click(object sender, RoutedEventArgs e)
        {
            var btn = (ToolbarButton)sender;
            Blade approveInv = new Blade
            {
                Id = InvoiceName.ConfirmDialog.ToString(),
                Header = btn.Bag.Command == InvoiceCommandType.Approve ? "Odobri fakturu" : "Odbij fakturu",
                MinWidth = 300,
                Entity = new ConfirmDialogViewModel
                {
                    WarningMessage = btn.Bag.Command == InvoiceCommandType.Approve ? "Navedite razlog odobravanja!" : "Navedite razlog odbijanja!",
                    PopupMessage = btn.Bag.Command == InvoiceCommandType.Approve ? "Uspešno ste odobrili fakturu!" : "Uspešno set odbili fakturu!",
                    PurchaseInvoiceId = selektovanaUlaznaIzmena.PurchaseInvoiceId.ToString(),
                    Command = btn.Bag.Command
                }
            };


            ConfirmDialog confirmDialog = new ConfirmDialog();
            approveInv.Content = confirmDialog;
            this.Blades.ShowBlade(approveInv, _currentBlade);

        }

        /// <summary>
        /// Offers page sizes 10, 20 and 30. TrenutnaStrana falls back to 10 when nothing is
        /// selected.
        /// </summary>
        private void FillComboBox()
        {
            cbPageSize.Items.Add(new Pair<string, string>("10", "10"));
            cbPageSize.Items.Add(new Pair<string, string>("20", "20"));
            cbPageSize.Items.Add(new Pair<string, string>("30", "30"));
        }

        /// <summary>
        /// The blade must be resolved first, because ToolbarSetup reads its HelpEntity and
        /// ToolbarCommands.
        /// </summary>
        private void InitBlade()
        {
            _currentBlade = CurrentBlade(InvoiceName.PreuzeteFakture.ToString());
            ToolbarSetup();
            FillComboBox();
        }

        /// <summary>
        /// Turns each array element into an anonymous row. Every element must be a JObject or the
        /// cast throws.
        /// </summary>
        private List<dynamic> ConvertToDataTable(JArray invoices)
        {
            List<dynamic> dataTable = new List<dynamic>();

            (from inv in invoices select inv).ToList().ForEach(inv => dataTable.Add(ConvertToDataTable((JObject)inv)));

            return dataTable;
        }

        /// <summary>
        /// Sender and receiver each become one cell with the name and PIB on two lines. The PIB
        /// column takes its value from eId.
        /// </summary>
        private dynamic ConvertToDataTable(JObject invoices)
        {
            return new
            {
                PIB = invoices["eId"],
                Pošiljalac = $"{invoices["sender"]["name"]} \r\n {invoices["sender"]["pib"]}",
                Primaoc = $"{invoices["receiver"]["name"]} \r\n {invoices["receiver"]["pib"]}",
                BrojFakture = invoices["documentNo"],
                DatumIzdavanja = invoices["invoiceDate"],
                DatumKreiranja = invoices["created"],
                DatumPreuzimanja = invoices["preuzeto"]
            };
        }

        /// <summary>
        /// The default range runs from four days ago to yesterday. For example, on the 10th it
        /// covers the 6th to the 9th.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            dpDatumOd.SelectedDate = DateTime.Today.AddDays(-4);
            dpDatumDo.SelectedDate = DateTime.Today.AddDays(-1);
        }

        /// <summary>
        /// Paging is done on the client, so each page turn downloads the whole range again and
        /// TrenutnaStrana slices it with the new page number.
        /// </summary>
        private void btnNextPage_Click(object sender, RoutedEventArgs e)
        {
            searchModel.CurrentPage++;
            GetAll_Click(sender, e);
        }

        private void btnPreviousPage_Click(object sender, RoutedEventArgs e)
        {
            searchModel.CurrentPage--;
            GetAll_Click(sender, e);
        }

        /// <summary>
        /// Shows the spinner during the download. Returns the XML on success; otherwise it shows
        /// the service message and returns an empty string, which the caller still parses.
        /// </summary>
        private async Task<string> GetUlaznaInvoiceXml(string purchaseInvoiceId)
        {
            ToolbarCommands.StartSpin();
            var result = await SefClient.GetUlaznuFakturuXml(purchaseInvoiceId);

            if (result.Status == RequestStatus.Success)
            {
                ToolbarCommands.StopSpin();

            return result.Data;
            }
            else
            {
                ToolbarCommands.StopSpin();
                notifier.ShowError(result.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Works the same way as GetUlaznaInvoiceXml, but for a sales invoice id.
        /// </summary>
        private async Task<string> GetIzlaznaInvoiceXml(string salesInvoiceId)
        {
            ToolbarCommands.StartSpin();
            var result = await SefClient.GetIzlaznaFakturuXml(salesInvoiceId);



            if (result.Status == RequestStatus.Success)
            {
                ToolbarCommands.StopSpin();
                return result.Data;
            }
            else
            {
                ToolbarCommands.StopSpin();
                notifier.ShowError(result.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// A new page size fetches again while keeping the current page number.
        /// </summary>
        private void cbPageSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetAll_Click(sender, e);
        }

        /// <summary>
        /// Converts page and size into a Skip/Take slice. For example, page 3 with size 10 skips 20
        /// and takes 10. A null CurrentPage counts as 1, and a null list gives null.
        /// </summary>
        private List<T> TrenutnaStrana<T>(List<T> promene)
        {
            int velicina = Convert.ToInt32(cbPageSize.SelectedValue ?? "10");
            return promene?.Skip(((searchModel.CurrentPage ?? 1) - 1) * velicina).Take(velicina).ToList();
        }

        /// <summary>
        /// Both DatePickers need a value, since .Value throws otherwise; that exception and any
        /// other is logged and reported as one generic error. GetDateRange expands the range into
        /// the list of dates sent to SEF.
        /// </summary>
        private async void GetAll_Click(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            try
            {
                List<DateTime> dates = dpDatumOd.SelectedDate.Value.GetDateRange(dpDatumDo.SelectedDate.Value).ToList();

                if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
                {

                    var promene = await SefClient.GetUlazneFaktureChanges(dates);
                    dgInvoices.ItemsSource = TrenutnaStrana(promene.Data);
                    if (promene.Status != RequestStatus.Success) notifier.ShowError(promene.Message);
                }
                else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString())
                {
                    var promene = await SefClient.GetIzlazneFaktureChanges(dates);
                    dgInvoices.ItemsSource = TrenutnaStrana(promene.Data);
                    if (promene.Status != RequestStatus.Success) notifier.ShowError(promene.Message);
                    // In outgoing mode every change in the full result, not just the shown page,
                    // is written to its local sales invoice. The write includes a JSON copy of the
                    // status, the UTC date and the comment.
                    promene.Data.ForEach(promena =>
                    {
                        var ChangeResponse = JsonConvert.SerializeObject(new { Status = promena.NewInvoiceStatus, LastModifiedUtc = promena.Date.ToUniversalDateTime(), promena.Comment });


                       _app.Invoice.UpdateSaleInvoiceStatus(promena.SalesInvoiceId, promena.NewInvoiceStatus, promena.Date.ToUniversalDateTime(),ChangeResponse);





                    }) ;


                    //Ovde se osvezava rashod lista
                    var rashodInvListTmp = (this._currentBlade.ParentBlade.Content as InvoiceList);
                    // When the parent blade holds an InvoiceList, that list is refreshed and this
                    // toolbar is rebuilt, which leaves its buttons in their initial state.
                    if (rashodInvListTmp != null)
                    {
                        rashodInvListTmp.OnRefreshButtonClick(this, null);
                        this.ToolbarSetup();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                notifier.ShowError("Greška prilikom preuzimanja promena!");
            }

            // Placed after the try/catch so the spinner stops on both success and error.
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Keeps the surrounding scroll view at the bottom whenever the grid changes size.
        /// </summary>
        private void dgInvoices_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            scrollBar.ScrollToBottom();
        }

        /// <summary>
        /// In each mode the selected item is cast to that mode's change type, which holds because
        /// GetAll_Click loaded the grid with that type.
        /// </summary>
        private async void dgInvoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                selektovanaUlaznaIzmena = (PurchaseChangesResponse)dgInvoices.SelectedItem;

                if (selektovanaUlaznaIzmena != null)
                {
                    // Downloads the document and caches the XML, the parsed UBL and the header.
                    // The preview, import and button states below all use this cache.
                    UblXml = await GetUlaznaInvoiceXml(selektovanaUlaznaIzmena.PurchaseInvoiceId);

                    UblInvoice = UblXml.ToUblInvoice21();
                    UblDocHeader=UblXml.ToDocumentHeader();
                    if (UblInvoice != null)
                    {
                        InvoiceViewModel invoice;
                        if (this.UblXml.DocumentType() == UblDocumentType.Invoice)
                        {
                            invoice = ((InvoiceType)UblInvoice).FromUblInvoiceTypeTypeToViewModel();
                        }
                        else if (this.UblXml.DocumentType() == UblDocumentType.CreditNote)
                        {
                            invoice = ((CreditNoteType)UblInvoice).FromUblCreditNoteTypeToViewModel();

                        }
                        else
                        {
                            MessageBox.Show("Nepoznati tip dokumenta!");
                            return ;
                        }

                        invoice.PurchaseInvoiceId = UblDocHeader.PurchaseInvoiceId;

                        // Opens the invoice as a child blade, passing the raw XML in ViewBag.
                        Blade invoiceBlade = new Blade
                        {
                            Id = InvoiceName.Invoice.ToString(),
                            Header = invoice.BrojRacuna ?? "",
                            MinWidth = 387,
                            HelpEntity = _currentBlade.HelpEntity,
                            ViewBag = this.UblXml,
                            Entity = invoice,
                        };

                        invoiceBlade.Content = new Invoice();

                        this.Blades.ShowBlade(invoiceBlade, _currentBlade);


                    }
                    else
                    {
                        // When the XML does not parse, each child of this blade is passed to
                        // RemovePinnedWindow instead of opening a new invoice blade.
                        _currentBlade.Children.ForEach(a=>_manager.RemovePinnedWindow(a));   
                    }
                }

                // Finds the rendered buttons by the Names given in ToolbarSetup. Only incoming
                // mode creates all four.
                var btnApprove = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "ApproveInvoice");
                var btnPreview = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "ViewInvoice");
                var btnDecline = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "DeclineInvoice");
                var btnImport = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "ImportInvoice");

                if (dgInvoices.SelectedItem != null)
                {
                    // Approve and decline are offered only while the row's status is not Approved.
                    if (((PurchaseChangesResponse)dgInvoices.SelectedItem).NewInvoiceStatus != InvoiceStatusType.Approved.ToString())
                    {
                        btnApprove.IsEnabled = true;
                        btnDecline.IsEnabled = true;
                    }
                    else
                    {
                        btnApprove.IsEnabled = false;
                        btnDecline.IsEnabled = false;
                    }

                    btnPreview.IsEnabled = true;

                    // Import is enabled only for the Racun and AvansniRacun document codes.
                    if (UblXml.DocumentCode() == UblDocumentCode.Racun || UblXml.DocumentCode() == UblDocumentCode.AvansniRacun)
                        btnImport.IsEnabled = true;
                    else
                        btnImport.IsEnabled = false;
                }
                else
                {
                    // With no row selected, all four incoming-mode buttons are disabled.
                    btnApprove.IsEnabled = false;
                    btnPreview.IsEnabled = false;
                    btnDecline.IsEnabled = false;
                    btnImport.IsEnabled = false;
                }
            }
            else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString())
            {
                //Prikaz
                selektovanaIzlaznaIzmena = (SalesChangesResponse)dgInvoices.SelectedItem;

                // Outgoing mode only caches the document for PDF preview and opens no blade.
                if (selektovanaIzlaznaIzmena != null)
                {
                    UblXml = await GetIzlaznaInvoiceXml(selektovanaIzlaznaIzmena.SalesInvoiceId);
                    UblInvoice = UblXml.ToUblInvoice21();
                    UblDocHeader = UblXml.ToDocumentHeader();
                }
                var btnPreview = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "ViewInvoice");
                if (dgInvoices.SelectedItem != null)
                {
                    btnPreview.IsEnabled = true;
                }
                else
                {
                    btnPreview.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Runs for each loaded row. It hides column 1 in incoming mode and column 0 in outgoing
        /// mode.
        /// </summary>
        private void dgInvoices_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            var dg = (DataGrid)sender;

            if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                dg.Columns[1].Visibility = Visibility.Hidden;
            }
            else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString())
            {
                dg.Columns[0].Visibility = Visibility.Hidden;
            }
        }

        #endregion Metode
    }
}
