using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Racun;
using Brabetia.UI.Core;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Brabetia.Controls.Partner
{
    /// <summary>
    /// Interaction logic for PartnerList.xaml
    /// </summary>
    public partial class PartnerList : BaseUserControl
    {
        private Blade _currentBlade;
        private System.Collections.Generic.List<PartnerViewModel> _partners;

        public PartnerList()
        {
            InitializeComponent();
        }

        void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.BladeNames.PartnerList.ToString());
            ToolbarSetup();
        }

        void ToolbarSetup()
        {
            ToolbarButton tbAdd = new ToolbarButton()
            {
                Name = "Add",
                Title = "Novi partner",
                Icon = ResourcesUI.AddIcon
            };
            tbAdd.Click += new RoutedEventHandler(OnAddButtonClick);
            _currentBlade.ToolbarCommands.Add(tbAdd);

            ToolbarButton tbRefresh = new ToolbarButton()
            {
                Name = "Refresh",
                Title = "Osveži",
                Icon = ResourcesUI.RefreshIcon
            };
            tbRefresh.Click += new RoutedEventHandler(OnRefreshButtonClick);
            _currentBlade.ToolbarCommands.Add(tbRefresh);

            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void dgPartners_Selected(object sender, RoutedEventArgs e)
        {
            var partner = (PartnerViewModel)dgPartners.SelectedValue;
            if (partner != null)
            {
                if (_currentBlade.ParentBlade.Id == BladeEnums.InvoiceName.InvoiceList.ToString())
                {
                    var invoiceSearch = new Blade();
                    invoiceSearch.Id = BladeEnums.InvoiceName.Invoice.ToString();
                    if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString())
                    {
                        invoiceSearch.Header = "Novi račun za: " + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.AvansniRacun.ToString())
                    {
                        invoiceSearch.Header = "Novi avansni račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.KnjiznoZaduzenje.ToString())
                    {
                        invoiceSearch.Header = "Novo knjižno zaduženje račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.KnjiznoOdobrenje.ToString())
                    {
                        invoiceSearch.Header = "Novo knjižno odobrenje račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Preracun.ToString())
                    {
                        invoiceSearch.Header = "Novi predračun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else
                    {
                        invoiceSearch.Header = "Novi ulazni račun od:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }

                    invoiceSearch.MinWidth = 389;
                    invoiceSearch.HelpEntity = _currentBlade.HelpEntity;
                    _currentBlade.ParentBlade.Entity = partner;

                    Invoice invoice = new Invoice();
                    invoiceSearch.Content = invoice;

                    Blades.ShowBlade(invoiceSearch, _currentBlade.ParentBlade, true);
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    var b = new Blade();
                    b.Id = BladeEnums.BladeNames.Sifarnici.ToString();
                    b.Header = partner.Name.ToFitHeader() ?? "";
                    b.MinWidth = 358;
                    b.Entity = partner;

                    var pl = new PartnerDetails();
                    b.Content = pl;

                    Blades.ShowBlade(b, _currentBlade, true);
                }
            }

            dgPartners.SelectedItem = null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            _partners = _app.Partner.GetPartnerList();
            dgPartners.ItemsSource = _partners;
        }

        public void OnRefreshButtonClick(object sender, EventArgs e)
        {
            dgPartners.SelectedItem = null;
            _partners = _app.Partner.GetPartnerList();
            dgPartners.ItemsSource = _partners;
        }

        private void OnAddButtonClick(object sender, EventArgs e)
        {
            var b = new Blade();
            b.Id = BladeEnums.BladeNames.Sifarnici.ToString();
            b.Header = "Novi partner";
            b.MinWidth = 358;
            b.HelpEntity = "NoviPartner";

            var pl = new PartnerDetails();
            b.Content = pl;

            Blades.ShowBlade(b, _currentBlade, true);
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var filteredList = _partners.Where(x => x.Name.ToLower().Contains(txtSearch.Text.ToLower()) || x.PIB.ToLower().Contains(txtSearch.Text.ToLower())).Select(x => x).ToList();
            dgPartners.ItemsSource = null;
            dgPartners.ItemsSource = filteredList;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _currentBlade.Children.ForEach(a =>
            {
                a.Children.ForEach(b =>
                {
                    _manager.RemovePinnedWindow(b);
                });

                _manager.RemovePinnedWindow(a);
            });
        }
    }
}
