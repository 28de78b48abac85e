/*
 * Shows the line items of the invoice in the parent blade, lets the user add, open or delete them,
 * and displays the invoice totals. On load the control finds its blade and takes the
 * InvoiceViewModel stored as that blade's entity. It then builds the toolbar and fills the grid.
 * Add and double-click open an Item control in a child blade. Refresh and delete rebind the grid
 * to _parent.Stavke, refresh the parent Invoice control and recompute the totals.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Brabetia.Business.Core;
using Brabetia.Business.Core.JediniceMere;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Racun;
using Brabetia.UI.Core;

using Newtonsoft.Json;

namespace Brabetia.Controls.Stavka
{
    public partial class ItemList : BaseUserControl
    {
        private Blade _currentBlade;
        private InvoiceViewModel _parent;
        private List<JedinicaMere> _jedMereList;

        public ItemList()
        {
            InitializeComponent();
        }

        public List<JedinicaMere> JedMereList
        {
            // The JSON file is read and deserialized on the first get only; later gets return the
            // cached list.
            get
            {
                if (_jedMereList == null)
                {
                    var json = System.IO.File.ReadAllText(Brabetia.Business.Core.Resources.JediniceMereJson);
                    _jedMereList = JsonConvert.DeserializeObject<List<JedinicaMere>>(json);
                }
                return _jedMereList;
            }
        }

        /// <summary>
        /// This must run before any handler, because every handler relies on _currentBlade and
        /// _parent, which are set only here.
        /// </summary>
        private void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.ItemName.Stavke.ToString());
            _parent = (InvoiceViewModel)_currentBlade.Entity;

            ToolbarSetup();
            OnRefreshButtonClick(this, null);
        }

        private void ToolbarSetup()
        {
            // Add and Refresh buttons are created only while the invoice has no BrojRacuna. Once
            // it has one, OnLoaded also disables the grid.
            if (string.IsNullOrWhiteSpace(_parent.BrojRacuna))
            {
                var addItem = new ToolbarButton { Name = "Add", Title = "Nova stavka", Icon = ResourcesUI.AddIcon };
                addItem.Click += OnAddButtonClick;
                _currentBlade.ToolbarCommands.Add(addItem);

                var refresh = new ToolbarButton { Name = "Refresh", Title = "Osveži", Icon = ResourcesUI.RefreshIcon };
                refresh.Click += OnRefreshButtonClick;
                _currentBlade.ToolbarCommands.Add(refresh);

                ToolbarCommands.CreateButtons(_currentBlade.Id);
            }
        }

        private void TotalCost()
        {
            // The "N" format adds group separators and two decimals in the current culture, for
            // example 1234.5 becomes "1,234.50" in en-US.
            txtIznosBezPDV.Text = $"{_parent.UkupnoBezPdv:N}";
            txtIznosSaPDV.Text = $"{_parent.UkupanIznos:N}";
            txtIznosPDV.Text = $"{_parent.TaxTotal.UkupanIznosPdv:N}";
        }

        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            var blade = new Blade
            {
                Id = BladeEnums.ItemName.Stavka.ToString(),
                Header = "Nova stavka",
                MinWidth = 260
            };

            // The new ItemViewModel is not added to _parent.Stavke here.
            var entity = new ItemViewModel();
            blade.Entity = entity;

            var item = new Item();
            blade.Content = item;
            Blades.ShowBlade(blade, _currentBlade);
        }

        public void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Assigning the same collection again would not rebuild the rows, so clearing
            // ItemsSource first makes the grid re-read _parent.Stavke.
            dgStavke.ItemsSource = null;
            dgStavke.ItemsSource = _parent.Stavke;

            (_currentBlade.ParentBlade.Content as Invoice).OnRefreshButtonClick(this, null);

            // Totals are read from _parent after the parent invoice has refreshed.
            TotalCost();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedValue is null when no row is selected, and then no blade opens. The blade
            // receives a clone of the record, not the instance shown in the grid.
            var record = (ItemViewModel)dgStavke.SelectedValue;
            if (record != null)
            {
                var blade = new Blade
                {
                    Id = BladeEnums.ItemName.Stavka.ToString(),
                    Header = $"{record.SifraArtikla ?? ""}",
                    MinWidth = 260,
                    Entity = record.Clone()
                };
                var item = new Item();
                blade.Content = item;
                Blades.ShowBlade(blade, _currentBlade);
            }
            // Selection is cleared whether or not a blade was opened.
            dgStavke.SelectedItem = null;
        }

        private void btnDeleteRow_Click(object sender, RoutedEventArgs e)
        {
            var record = (ItemViewModel)dgStavke.SelectedValue;
            _parent.Stavke.Remove(record);

            dgStavke.ItemsSource = null;
            dgStavke.ItemsSource = _parent.Stavke;

            OnRefreshButtonClick(this, null);

            // Item numbering is reset before the invoice refreshes a second time, after the
            // refresh already done through OnRefreshButtonClick.
            var invoice = _currentBlade.ParentBlade.Content as Invoice;
            _app.Item.ResetOnDeleteRowItemNumber();
            invoice.OnRefreshButtonClick(this, null);

            // Pinned windows of child blades are removed, as on unload.
            _currentBlade.Children.ForEach(x => _manager.RemovePinnedWindow(x));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            // With an invoice number present the grid is disabled, so rows cannot be opened or
            // deleted.
            if(!string.IsNullOrWhiteSpace(_parent.BrojRacuna))
            {
                dgStavke.IsEnabled = false;
            }

        }

        private void dgStavke_Selected(object sender, RoutedEventArgs e)
        {

        }

        private void dgStavke_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Scrolls to the end whenever the grid's size changes.
            scrollBar.ScrollToBottom();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _currentBlade.Children.ForEach(a => _manager.RemovePinnedWindow(a));
        }
    }
}
