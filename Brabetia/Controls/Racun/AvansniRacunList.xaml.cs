/*
 * Lists the AvansniRacun entries of the InvoiceViewModel carried by its blade, and lets the user
 * delete them or open an InvoiceList blade to attach more. When the control loads, InitBlade finds
 * the blade, reads its Entity as the view model, builds the toolbar and fills the grid. Adding and
 * grid editing are offered only while BrojRacuna is blank. Each refresh also refreshes the Invoice
 * control of the parent blade.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using static Brabetia.UI.Core.BladeEnums;

namespace Brabetia.Controls.Racun
{
    /// <summary>
    /// Interaction logic for AvansniRacunList.xaml
    /// </summary>
    public partial class AvansniRacunList : BaseUserControl
    {
        private Blade _currentBlade;

        /// <summary>
        /// The grid is bound straight to this view model's AvansniRacun collection, so deletions
        /// change the model itself.
        /// </summary>
        private InvoiceViewModel _parent;

        public AvansniRacunList()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        private void OnAddAvansniRacunButtonClick(object sender, RoutedEventArgs e)
        {
            var blade = new Blade {
                Id = InvoiceName.AvansniRacuni.ToString(),
                Header = "Avasni računi",
                MinWidth = 500,
                Entity = Business.Core.Enums.InvoiceType_F.AvansniRacun,
                HelpEntity = Business.Core.Enums.InvoiceType_F.AvansniRacun.ToString()
            };

            // The InvoiceList is shown as a child blade of this control's blade.
            var invoiceList = new InvoiceList();
            blade.OverwriteDefault = true;
            blade.Content = invoiceList;
            Blades.ShowBlade(blade, _currentBlade, false);
        }

        private void OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var item = ((AvansniRacun)this.dgStavke.SelectedValue);
        }

        public void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Clearing ItemsSource first forces a rebind; assigning the same collection reference
            // again would not trigger one.
            dgStavke.ItemsSource = null;
            dgStavke.ItemsSource = _parent.AvansniRacun;
            (_currentBlade.ParentBlade.Content as Invoice).OnRefreshButtonClick(this, null);
        }

        private void btnDeleteRow_Click(object sender, RoutedEventArgs e)
        {
            var item = ((AvansniRacun)this.dgStavke.SelectedValue);
            _parent.AvansniRacun.Remove(item);
            dgStavke.ItemsSource = null;
            dgStavke.ItemsSource = _parent.AvansniRacun;
            OnRefreshButtonClick(this, null);
            (_currentBlade.ParentBlade.Content as Invoice).OnRefreshButtonClick(this, null);
            // Each child blade of this blade is passed to _manager.RemovePinnedWindow after the
            // deletion.
            _currentBlade.Children.ForEach(x => {
                _manager.RemovePinnedWindow(x);
            });
        }

        private void InitBlade()
        {
            // The blade's Entity must be an InvoiceViewModel, or the cast throws.
            _currentBlade = CurrentBlade(PreInvoiceName.Racun.ToString());
            _parent = (InvoiceViewModel)_currentBlade.Entity;

            // _parent has to be set before this point, because the toolbar and refresh steps both
            // read it.
            ToolbarSetup();
            OnRefreshButtonClick(this, null);
            if (!string.IsNullOrWhiteSpace(_parent.BrojRacuna))
                dgStavke.IsEnabled = false;

        }

        private void ToolbarSetup()
        {
            if (string.IsNullOrWhiteSpace(_parent.BrojRacuna))
            {
                var btnAdd = new ToolbarButton { Name = "AddPreInvoice", Title = "Priloži avansni račun", Icon = ResourcesUI.AddIcon };
                btnAdd.Click += OnAddAvansniRacunButtonClick;
                _currentBlade.ToolbarCommands.Add(btnAdd);
            }
            // CreateButtons runs after btnAdd is added, so the new button is included.
            this.ToolbarCommands.CreateButtons(_currentBlade.Id);
        }
    }
}
