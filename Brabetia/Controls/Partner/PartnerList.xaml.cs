/*
 * Shows partners in a grid inside a blade, and opens either a new invoice blade or a partner
 * details blade for the selected row. On load the control finds its own blade, adds Add and
 * Refresh buttons to that blade's toolbar and fetches the partner list. The list is kept in
 * _partners so the search box can filter it in memory without fetching again. Which blade a
 * selection opens depends on the parent blade's Id, and for invoices the type held in HelpEntity
 * picks the header text. On unload, pinned windows of child blades and their own children are
 * removed.
 */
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
        /// <summary>
        /// Set by InitBlade from OnLoaded, and used by the selection, add and unload handlers, so
        /// those expect the load to have run first.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Holds the full list from the last load or refresh; search always filters this list, not
        /// the rows the grid is showing.
        /// </summary>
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

            // Runs after both buttons are in ToolbarCommands, so building the buttons for this
            // blade's Id includes Add and Refresh.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void dgPartners_Selected(object sender, RoutedEventArgs e)
        {
            // SelectedValue can be null, for example once the selection has been cleared, so the
            // blade logic is skipped then.
            var partner = (PartnerViewModel)dgPartners.SelectedValue;
            if (partner != null)
            {
                // A parent Id equal to the invoice list name means this list was opened to pick
                // the partner for a new invoice.
                if (_currentBlade.ParentBlade.Id == BladeEnums.InvoiceName.InvoiceList.ToString())
                {
                    var invoiceBlade = new Blade();
                    invoiceBlade.Id = BladeEnums.InvoiceName.Invoice.ToString();
                    // HelpEntity holds the invoice type chosen in the parent, compared as strings;
                    // a value matching none of the named types falls through to the incoming
                    // invoice header.
                    if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Racun.ToString())
                    {
                        invoiceBlade.Header = "Novi račun za: " + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.AvansniRacun.ToString())
                    {
                        invoiceBlade.Header = "Novi avansni račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.KnjiznoZaduzenje.ToString())
                    {
                        invoiceBlade.Header = "Novo knjižno zaduženje račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.KnjiznoOdobrenje.ToString())
                    {
                        invoiceBlade.Header = "Novo knjižno odobrenje račun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else if (_currentBlade.HelpEntity.ToString() == InvoiceType_F.Preracun.ToString())
                    {
                        invoiceBlade.Header = "Novi predračun za:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }
                    else
                    {
                        invoiceBlade.Header = "Novi ulazni račun od:" + Environment.NewLine + " " + partner.Name.ToFitHeader();
                    }

                    invoiceBlade.MinWidth = 389;
                    invoiceBlade.HelpEntity = _currentBlade.HelpEntity;
                    // The chosen partner is stored on the parent invoice list blade, not on the
                    // new invoice blade.
                    _currentBlade.ParentBlade.Entity = partner;

                    Invoice invoice = new Invoice();
                    invoiceBlade.Content = invoice;

                    // The invoice blade opens under the parent blade, and then this picker blade's
                    // pinned window is removed.
                    Blades.ShowBlade(invoiceBlade, _currentBlade.ParentBlade, true);
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    var blade = new Blade();
                    blade.Id = BladeEnums.BladeNames.Sifarnici.ToString();
                    // Falls back to an empty header if ToFitHeader returns null.
                    blade.Header = partner.Name.ToFitHeader() ?? "";
                    blade.MinWidth = 358;
                    blade.Entity = partner;

                    var partnerDetails = new PartnerDetails();
                    blade.Content = partnerDetails;

                    Blades.ShowBlade(blade, _currentBlade, true);
                }
            }

            // Clearing the selection lets the same row be clicked again to open another blade.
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
            // Refresh shows the whole new list and ignores any text still in the search box.
            dgPartners.SelectedItem = null;
            _partners = _app.Partner.GetPartnerList();
            dgPartners.ItemsSource = _partners;
        }

        private void OnAddButtonClick(object sender, EventArgs e)
        {
            var blade = new Blade();
            blade.Id = BladeEnums.BladeNames.Sifarnici.ToString();
            blade.Header = "Novi partner";
            blade.MinWidth = 358;
            // Unlike the selection path, no Entity is set; HelpEntity marks the details blade as
            // creating a new partner.
            blade.HelpEntity = "NoviPartner";

            var partnerDetails = new PartnerDetails();
            blade.Content = partnerDetails;

            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Matching is case-insensitive on Name or PIB; empty search text matches every
            // partner, because Contains with an empty string is true.
            var filteredList = _partners.Where(x => x.Name.ToLower().Contains(txtSearch.Text.ToLower()) || x.PIB.ToLower().Contains(txtSearch.Text.ToLower())).Select(x => x).ToList();
            dgPartners.ItemsSource = null;
            dgPartners.ItemsSource = filteredList;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Removes pinned windows two levels deep: for each child blade, its children's windows
            // go first, then its own.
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
