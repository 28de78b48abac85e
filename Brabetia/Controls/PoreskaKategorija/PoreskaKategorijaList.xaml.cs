/*
 * The list blade of an invoice's tax categories. The invoice comes from this blade's Entity. The
 * list offers add and refresh buttons only while the invoice has no number, and it opens
 * PoreskaKategorija blades as children to add or edit rows. Each refresh rebinds the grid and also
 * refreshes the invoice blade above it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;

namespace Brabetia.Controls.PoreskaKategorija
{
	/// <summary>
	/// Interaction logic for PoreskaKategorijaList.xaml
	/// </summary>
	public partial class PoreskaKategorijaList : BaseUserControl
	{
		Blade _currentBlade;
		InvoiceViewModel _parent;

		public PoreskaKategorijaList()
		{
			InitializeComponent();
		}

		public void OnRefreshButtonClick(object sender, EventArgs e)
		{
			// Resetting ItemsSource to null first forces the grid to rebind, because it is given
			// the same list instance again after that list changed.
			this.dgStavke.ItemsSource = null;
			this.dgStavke.ItemsSource = _parent.PoreskeKategorije;

			(_currentBlade.ParentBlade.Content as Racun.Invoice)
				.OnRefreshButtonClick(this,null);
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			InitBlade();
			// Once the invoice has a number, the grid is disabled so its rows can no longer be
			// opened for editing.
			if (!string.IsNullOrWhiteSpace(_parent.BrojRacuna))
			{
				dgStavke.IsEnabled = false;
			}
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			// Closes every child blade opened from this list when the list goes away.
			_currentBlade.Children.ForEach(a => { _manager.RemovePinnedWindow(a); });
		}

		private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var senderItem = (InvoicePoreskeKategorijeViewModel) this.dgStavke.SelectedValue;

			if (senderItem != null)
			{
				Blade itemDetailsBlade = new Blade
				{
					Id = BladeEnums.PoreskeKategorijeName.ItemDetails.ToString(),
					Header = "Poreska kategorija '" + senderItem.TaxCategory + "'",
					MinWidth = 260,
					Entity = senderItem.Clone()
				};

				PoreskaKategorija itemDetails = new PoreskaKategorija();

				itemDetailsBlade.Content = itemDetails;
				Blades.ShowBlade(itemDetailsBlade, _currentBlade);
			}

			// Clearing the selection means the next double-click must select a row again.
			this.dgStavke.SelectedItem = null;
		}

		private void dgStavke_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps the newest rows at the bottom of the grid in view as it grows.
			this.scrollBar.ScrollToBottom();
		}

		private void dgStavke_Selected(object sender, RoutedEventArgs e)
		{
		}

		private void OnAddButtonClick(object sender, RoutedEventArgs e)
		{
			Blade itemDetailsBlade = new Blade
			{
				Id = BladeEnums.PoreskeKategorijeName.ItemDetails.ToString(),
				Header = "Nova kategorija",
				MinWidth = 260,
			};

			// A fresh entity has an empty InvoiceId and no TaxCategory, so the editor opens in add
			// mode.
			InvoicePoreskeKategorijeViewModel currentEntity = new InvoicePoreskeKategorijeViewModel();
			itemDetailsBlade.Entity = currentEntity;
			PoreskaKategorija itemDetails = new PoreskaKategorija();

			itemDetailsBlade.Content = itemDetails;
			Blades.ShowBlade(itemDetailsBlade, _currentBlade);
		}


		private void InitBlade()
		{
			_currentBlade = CurrentBlade(BladeEnums.PoreskeKategorijeName.ItemList.ToString());
			_parent = _currentBlade.Entity as InvoiceViewModel;

			ToolbarSetup();
			// The first refresh happens here, after _parent is known.
			OnRefreshButtonClick(this, null);
		}

		private void ToolbarSetup()
		{
			// While the invoice has no number, the Add and Refresh buttons are created. Otherwise
			// the toolbar stays empty.
			if (string.IsNullOrWhiteSpace(_parent.BrojRacuna))
			{
				_currentBlade.ToolbarCommands.Add(new ToolbarButton()
				{
					Name = "Add",
					Title = "Nova kategorija",
					Icon = ResourcesUI.AddIcon
				});

				_currentBlade.ToolbarCommands.Last().Click += this.OnAddButtonClick;

				_currentBlade.ToolbarCommands.Add(new ToolbarButton()
				{
					Name = "Refresh",
					Title = "Osveži",
					Icon = ResourcesUI.RefreshIcon
				});

				_currentBlade.ToolbarCommands.Last().Click += this.OnRefreshButtonClick;

				ToolbarCommands.CreateButtons(_currentBlade.Id);
			}
		}
	}
}
