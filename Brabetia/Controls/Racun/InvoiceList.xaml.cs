/*
 * Searches invoices by issue-date range and partner, shows them in a grid, and builds a different
 * toolbar and column layout depending on the hosting blade's Entity and HelpEntity. OnLoaded sets
 * the order of work. InitBlade first resolves the blade and checks whether a parent invoice blade
 * opened it to pick advance invoices. It then sets the columns and default dates and builds the
 * toolbar, after which the partner combo is filled and the first search runs. In normal mode,
 * selecting a row opens a child Invoice blade, first fetching incoming or sent invoice XML through
 * the lazily created SefClient. In selection mode, a double click or the attach button copies the
 * selected invoice into the parent invoice's advance-invoice list instead.
 */
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Partner;
using Brabetia.Data.SqlLite.Extensions;
using Brabetia.UI.Core;
using static Brabetia.UI.Core.BladeEnums;
using MixModes.Synergy.VisualFramework.Windows;
using SEF;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Racun
{
    /// <summary>
    /// Interaction logic for InvoiceList.xaml
    /// </summary>
    public partial class InvoiceList : BaseUserControl
    {
        private List<PartnerViewModel> _partners = null;
        /// <summary>
        /// Set only by CheckSelection when the parent blade is the Racun blade; it switches row
        /// selection from opening child blades to attaching, and reduces the toolbar to the single
        /// Priloži button.
        /// </summary>
        private bool _selectionMode = false;
        /// <summary>
        /// Resolved in InitBlade and read by nearly every handler (Entity, HelpEntity,
        /// ParentBlade), so handlers rely on OnLoaded having run first.
        /// </summary>
        private Blade _currentBlade = null;
        /// <summary>
        /// Holds the latest search result; each LoadDataGrid replaces it.
        /// </summary>
        private List<InvoiceViewModel> listOfInvoices;
        /// <summary>
        /// Backing field for SefClient; stays null until the property is first read.
        /// </summary>
        private ISefClient sefClient = null;

        public InvoiceList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Built once, on first read, from the SefHost app setting and the API key from the
        /// application's settings, then cached for the control's lifetime, so later setting changes
        /// do not reach an existing client.
        /// </summary>
        public ISefClient SefClient
        {
            get
            {
                if(sefClient == null)
                {                    
                    //PORTAL
                    var host = ConfigurationManager.AppSettings["SefHost"];
                    var config = _app.Settings.GetApiDetails();
                    sefClient = new SefClient(host, config.ApiKeySecret);
                }
                return sefClient;
            }
        }

        //metoda koja dodaje, ažurira button u toolbaru  koji se pozoiva kada je child blade promeni selectionchanged invoice
        private void RefreshButtons()
        {
            // Finds the attach button by its Name among the buttons rendered from the blade's
            // commands; it exists only when ToolbarSetup ran in selection mode, which is the only
            // mode that calls this method.
            var btnPrilozi = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "Prilozi");
            if (dgInvoices.SelectedItem != null)
            {
                btnPrilozi.IsEnabled = true;
            }
            else
            {
                btnPrilozi.IsEnabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the blade's command list from scratch. Selection mode takes precedence over the
        /// blade type. The outbox (HelpEntity PosaljiFakture) gets only the Add button. Every other
        /// list gets an Add button, Refresh, Changes for Racun and GetAll for UlazniRacun.
        /// </summary>
        private void ToolbarSetup()
        {
            // Clearing first lets OnRefreshButtonClick call this again without duplicating
            // buttons.
            _currentBlade.ToolbarCommands.Clear();
            // za blade opcija da se izabere faktura koja se prilaže
            if (_selectionMode)
            {
                // Starts disabled; RefreshButtons enables it once a grid row is selected.
                var Prilozi = new ToolbarButton
                {
                    Name = "Prilozi",
                    Title = "Priloži",
                    Icon = ResourcesUI.Paperclip,
                    IsEnabled = false
                };
                Prilozi.Click += OnPriloziButtonClick;
                _currentBlade.ToolbarCommands.Add(Prilozi);
            }
           // Ukoliko je u pitanju outbox dodajemoi opciju za nove fakture
            else if (_currentBlade.HelpEntity.ToString() == InvoiceName.PosaljiFakture.ToString())
            {
                var newInvoice = new ToolbarButton
                {
                    Name = "Add",
                    Title = "Novi račun",
                    Icon = ResourcesUI.AddIcon
                };
                newInvoice.Click += OnAddButtonClick;
                _currentBlade.ToolbarCommands.Add(newInvoice);
            }
            else
            {
                // Dodavanje opcije za novi racun
                if(_currentBlade.Entity.ToString() != InvoiceType_F.Preracun.ToString())
                {
                    var newInvoice = new ToolbarButton
                    {
                        Name = "Add",
                        Title = "Novi račun",
                        Icon = ResourcesUI.AddIcon
                    };
                    newInvoice.Click += OnAddButtonClick;
                    _currentBlade.ToolbarCommands.Add(newInvoice);
                }

                // Dodavanje opcije za novi predracun
                if (_currentBlade.Entity.ToString() == InvoiceType_F.Preracun.ToString())
                {
                    var newPreInvoice = new ToolbarButton
                    {
                        Name = "Add",
                        Title = "Novi predračun",
                        Icon = ResourcesUI.AddIcon
                    };
                    newPreInvoice.Click += OnAddButtonClick;
                    _currentBlade.ToolbarCommands.Add(newPreInvoice);
                }
             
                // Dodajemo opciju za pretragu tj osvezavanje
                var refresh = new ToolbarButton
                {
                    Name = "Refresh",
                    Title = "Osveži",
                    Icon = ResourcesUI.RefreshIcon
                };
                refresh.Click += OnRefreshButtonClick;
                _currentBlade.ToolbarCommands.Add(refresh);

                //Vidi promene 
                if (_currentBlade.Entity.ToString() == InvoiceType_F.Racun.ToString())
                {
                    var changes = new ToolbarButton
                    {
                        Name = "Changes",
                        Title = "Vidi promene",
                        Icon = ResourcesUI.AngleDoubleDown
                    };
                    changes.Click += OnInputChangesButtonClick;
                    _currentBlade.ToolbarCommands.Add(changes);
                }

                // Dodajemo opciju za preuzimanje svih faktura
                if (_currentBlade.Entity.ToString() == InvoiceType_F.UlazniRacun.ToString())
                {
                    var GetAll = new ToolbarButton
                    {
                        Name = "GetAll",
                        Title = "Preuzmi fakture",
                        Icon = ResourcesUI.InvoiceIcon
                    };
                    GetAll.Click += GetAll_Click;
                    _currentBlade.ToolbarCommands.Add(GetAll);
                }                                
            }
            // Renders the command list into the toolbar, so it must come after every Add above.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void InitBlade()
        {
            // A blade flagged OverwriteDefault takes precedence over the default InvoiceList id.
            var defaultId = Blades.FirstOrDefault(a => a.OverwriteDefault)?.Id;

            if (defaultId == null)
            {
                defaultId = InvoiceName.InvoiceList.ToString();
            }

            _currentBlade = CurrentBlade(defaultId);

            // Must run before ToolbarSetup, because it sets the _selectionMode flag that
            // ToolbarSetup branches on.
            CheckSelection();

            //podešava kolone u tabeli, ukoliko je u pitanju pregled ulaznih faktura prikazujemo naziv dobavljača u koloni 
            if (_currentBlade.Entity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                // Column index 1 is tied to the column order declared in the XAML.
                dgInvoices.Columns[1].Header = "Dobavljač";
            }
            else
            {
                dgInvoices.Columns[1].Header = "Kupac";
            }
            
            //setovanje datuma za pretragu
            dpIzdavanjeOd.SelectedDate = DateTime.Today.AddDays(-15);
            // The default search window runs from 15 days back through today, and the first
            // LoadDataGrid in OnLoaded uses it.
            dpIzdavanjeDo.SelectedDate = DateTime.Today;

            // Runs last, after _currentBlade and _selectionMode are both settled.
            ToolbarSetup();
        }

        //Ukoliko se otvori odkako drugog okna, setuje selekciju
        private void CheckSelection()
        {
            // Reads ParentBlade.Id directly, so the blade is expected to have a parent.
            if (_currentBlade.ParentBlade.Id == PreInvoiceName.Racun.ToString())
            {
                Style rowStyle = new Style(typeof(DataGridRow));
                // Putting the handler in a row style attaches it to every generated row, including
                // rows created after later reloads.
                rowStyle.Setters.Add(new EventSetter(DataGridRow.MouseDoubleClickEvent, new MouseButtonEventHandler(OnMouseDoubleClick)));
                dgInvoices.RowStyle = rowStyle;

                _selectionMode = true;
            }
        }

        /// <summary>
        /// The end date is moved to the start of the following day so the chosen end day itself is
        /// covered. An empty partner selection and the blank combo entry both become the "%" value,
        /// so both mean no partner filter.
        /// </summary>
        private void LoadDataGrid()
        {
            //priprema parametre za pretragu 
           InvoiceSearchViewModel Parametri = new InvoiceSearchViewModel()
            {
                InvoiceType = _currentBlade.HelpEntity.ToString(),

                DatumIzdavanjaOd =  dpIzdavanjeOd.SelectedDate?.Date.ToShortUniversalDateTime(),
                DatumIzdavanjaDo = dpIzdavanjeDo.SelectedDate?.Date.AddDays(1).ToShortUniversalDateTime(),

                PartnerId = string.IsNullOrEmpty(cmbPretragaPartner.SelectedValue?.ToString()) ? "%" : cmbPretragaPartner.SelectedValue?.ToString(),
            };

            //prosleđuje parametre za pretragu sloju za pristup podacima i prikazuje dobijenu listu u grid-u
            listOfInvoices = _app.Invoice.GetInvoiceBySearch(Parametri);
            // Clearing ItemsSource first makes the grid drop its previous view and selection
            // before the new list is bound.
            dgInvoices.ItemsSource = null;
            dgInvoices.ItemsSource = listOfInvoices;
        }

        //event handler za preuzimanje 
        private void GetAll_Click(object sender, RoutedEventArgs e)
        {
            // Opens ApiInvoiceList in a child blade for incoming invoices; HelpEntity UlazniRacun
            // tells that list which kind to work with.
            var newBlade = new Blade
            {
                // potrebno je postaviti Id i header okna
                Id = InvoiceName.PreuzeteFakture.ToString(),
                Header = "Preuzete fakture",
                MinWidth = 740,
                HelpEntity = InvoiceType_F.UlazniRacun.ToString(),
            };          
            
            var invoices = new ApiInvoiceList();
            newBlade.Content = invoices;

            Blades.ShowBlade(newBlade, _currentBlade, true);
           
        }

        //event handler za otvaranje okna za nove račune tj opcija add new
        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            // A new invoice starts from choosing a partner; the current HelpEntity is passed along
            // so the partner blade keeps the invoice kind.
            var newBlade = new Blade
            {
                //potrebno je postaviti Id i header okna
                Id = BladeNames.PartnerList.ToString(),
                Header = "Partneri",               
                MinWidth = 535,
                HelpEntity = _currentBlade.HelpEntity
            };
            
            //otvaranje partnera na izbor
            var partner = new PartnerList();
            newBlade.Content = partner;

            Blades.ShowBlade(newBlade, _currentBlade, true);
            _manager.RemovePinnedWindow(_currentBlade);
        }

        //sledi kod koji se izvršava kad je child blade aktivan

        //event handler za otvaranje, selekciju avansnog računa da se priloži 
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same attach logic as OnPriloziButtonClick; a change to the attach rules has to be
            // made in both handlers.
            var avansniRacun = (InvoiceViewModel)dgInvoices.SelectedValue;

            if (_currentBlade.ParentBlade.Id == PreInvoiceName.Racun.ToString())
            {
                var invoice = _currentBlade.ParentBlade.Entity as InvoiceViewModel;

                // Duplicates are detected by BrojRacuna: if the parent invoice already has an
                // attachment with the same number as the selected row, nothing is added and a
                // warning is shown.
                if (invoice.AvansniRacun.Where(a=> a.BrojRacuna == avansniRacun.BrojRacuna).Count()==0)
                {

                    var attacment = avansniRacun.ToAvansniRacunuAttacment();
                    invoice.AvansniRacun.Add(attacment);
                }
                else
                {
                    notifier.ShowWarning("Ne možete isti avansni račun priložiti više puta!");
                }
                (_currentBlade.ParentBlade.Content as AvansniRacunList).OnRefreshButtonClick(this, null);
                // Runs in both branches, after the parent's advance list is refreshed, so this
                // picker blade is removed even when a duplicate was rejected.
                _manager.RemovePinnedWindow(_currentBlade);               
            }
        }

        //event handler za dugme pretraga
        private void OnSearch_Click(object sender, RoutedEventArgs e)
        {
            LoadDataGrid();
        }

        /// <summary>
        /// The toolbar counterpart of OnMouseDoubleClick, with identical duplicate check, parent
        /// refresh and removal of this blade.
        /// </summary>
        private void OnPriloziButtonClick(object sender, RoutedEventArgs e)
        {
            var avansniRacun = (InvoiceViewModel)dgInvoices.SelectedValue;

            if (_currentBlade.ParentBlade.Id == PreInvoiceName.Racun.ToString())
            {
                var invoice = _currentBlade.ParentBlade.Entity as InvoiceViewModel;

                if (invoice.AvansniRacun.Where(a => a.BrojRacuna == avansniRacun.BrojRacuna).Count() == 0)
                {

                    var attacment = avansniRacun.ToAvansniRacunuAttacment();
                    invoice.AvansniRacun.Add(attacment);
                }
                else
                {
                    notifier.ShowWarning("Ne možete isti avansni račun priložiti više puta!");
                }
                (_currentBlade.ParentBlade.Content as AvansniRacunList).OnRefreshButtonClick(this, null);
                _manager.RemovePinnedWindow(_currentBlade);

            }
           
        }

        //event handler za promene u računima
        private void OnInputChangesButtonClick(object sender, RoutedEventArgs e)
        {
            // Reuses the PreuzeteFakture id that GetAll_Click also uses; the two blades differ
            // only in header and HelpEntity, here Racun for sent invoices.
            var newBlade = new Blade
            {
                //potrebno je postaviti Id i header okna
                Id = InvoiceName.PreuzeteFakture.ToString(),
                Header = "Izlazne fakture - Promene",
                MinWidth = 740,
                HelpEntity = InvoiceType_F.Racun.ToString()

            };
           
            var invoices = new ApiInvoiceList();

            newBlade.Content = invoices;

            Blades.ShowBlade(newBlade, _currentBlade, true);
        }

        // podesavanje combo boxa za partnere, i pretraga računa
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Must run first, since the combo setup and the search below depend on _currentBlade
            // and the default dates.
            InitBlade();

            //setovanje combo boxa za partnere
            var all = new List<PartnerViewModel>();
            all = _app.Partner.GetPartnerList();

            var listHelp = all.Select(a => new { Id = a.Id, Naziv = a.Name }).ToList();

            //varijabla za odnos id-naziv iz koga komboboxovi za partnere crpe vrednosti
            var help = listHelp.Select(a => new { a.Id, a.Naziv }).ToList();

            //dodaj element u listu
            help.Insert(0, new { Id = "%", Naziv = "" });

            // A blank entry with Id "%" is placed at index 0 so the user can clear the partner
            // filter; LoadDataGrid treats it the same as no selection.
            cmbPretragaPartner.ItemsSource = help;

            // Runs the first search with the default dates set in InitBlade.
            LoadDataGrid();            
        }

        //event handler za selekciju na combo boxu za partnere, uzima kljuc
        private void cmbPretragaPartner_Selected(object sender, SelectionChangedEventArgs e)
        {
        }

        //event handler za selekciju fakture za pregled (child blade)
        private async void dgInvoices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // In normal mode a selection opens the invoice; in selection mode it only toggles the
            // attach button.
            if(!_selectionMode)
            {
                var invoice = (InvoiceViewModel)dgInvoices.SelectedValue;

                // Clearing ItemsSource during a reload also raises this event with no selection,
                // and the null check keeps a blade from opening then.
                if (invoice != null)
                {
                    var invoiceBlade = new Blade
                    {
                        //potrebno je postaviti Id i header okna
                        Id = InvoiceName.Invoice.ToString(),
                        Header = invoice.BrojRacuna ?? "",
                        MinWidth = 387,
                        HelpEntity = _currentBlade.HelpEntity
                    };
                                           
                    //get invoice by id
                    var invoiceFromDb = _app.Invoice.GetInvoiceById(invoice.Id);

                    //set xml
                    if(_currentBlade.HelpEntity.ToString() == InvoiceType_F.UlazniRacun.ToString())
                    {
                        // Incoming invoices are always fetched by PurchaseInvoiceId, and the raw
                        // XML is handed to the child Invoice blade through ViewBag.
                        var ulaznaFaktura = await GetUlaznaInvoiceXml(invoice.PurchaseInvoiceId);

                        var ublInvoice = ulaznaFaktura.ToUblInvoice21();
                        var documentHeader = ulaznaFaktura.ToDocumentHeader();

                        invoiceBlade.ViewBag = ulaznaFaktura;
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString() && !string.IsNullOrEmpty(invoice.SalesInvoiceId))
                    {
                        // Sent invoices are fetched only when they carry a SalesInvoiceId; without
                        // one the blade opens with no ViewBag.
                        var izlaznaFaktura = await GetIzlaznaInvoiceXml(invoice.SalesInvoiceId);

                        // An empty string is how GetIzlaznaInvoiceXml reports a failed fetch, so
                        // ViewBag is left unset in that case.
                        if (!string.IsNullOrEmpty(izlaznaFaktura))
                        {
                            var ublInvoice = izlaznaFaktura.ToUblInvoice21();
                            var documentHeader = izlaznaFaktura.ToDocumentHeader();

                            invoiceBlade.ViewBag = izlaznaFaktura;
                        }                      
                    }

                    //postavi u viewmodel
                    invoiceBlade.Entity = invoiceFromDb;

                    //child blade
                    invoiceBlade.Content = new Invoice();

                    // The child blade gets the database record as its Entity, not the grid row
                    // object.
                    Blades.ShowBlade(invoiceBlade, _currentBlade, true);
                }
            }
            else
            {
                // In selection mode a selection only updates the attach button.
                RefreshButtons();
            }
        }

        // prihvat fakture
        private async Task<string> GetUlaznaInvoiceXml(string purchaseInvoiceId)
        {
            // The toolbar spinner runs while the service is called and is stopped in both
            // branches; on failure the service's message is shown and an empty string is returned
            // instead of XML.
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
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors GetUlaznaInvoiceXml for sent invoices: the spinner covers the call, and a
        /// failure shows the message and returns an empty string.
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

                return string.Empty;
            }
            
        }

        //event handler za odabir opcije refresh
        public void OnRefreshButtonClick(object sender, EventArgs e)
        {
            //prvo ciscenje datagrida pa onda punjenje...
            dgInvoices.ItemsSource = null;
            // Reloads with whatever filters are currently set, then rebuilds the toolbar so it
            // matches the blade again.
            LoadDataGrid();

            //refresh toolbara
            ToolbarSetup();
        }
      
        //Podešavanje prikaza kolona u zavisnosti od vrste faktura
        private void dgInvoices_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides columns by index, so these indexes must follow the XAML column order; an
            // Entity other than the three listed leaves every column visible.
            var dataGrid = (DataGrid)sender;

            if (_currentBlade.Entity.ToString() == InvoiceType_F.UlazniRacun.ToString())
            {
                dataGrid.Columns[3].Visibility = Visibility.Hidden;
            }
            else if (_currentBlade.Entity.ToString() == InvoiceType_F.Racun.ToString())
            {
                dataGrid.Columns[4].Visibility = Visibility.Hidden;
            }
            else if (_currentBlade.Entity.ToString() == InvoiceType_F.Preracun.ToString())
            {
                dataGrid.Columns[3].Visibility = Visibility.Hidden;
                dataGrid.Columns[4].Visibility = Visibility.Hidden;
                dataGrid.Columns[5].Visibility = Visibility.Hidden;
            }
        }
    }
}
