/*
 * The editor blade for one tax category on an invoice, opened from PoreskaKategorijaList. The
 * invoice comes from the parent blade's Entity, and the edited row comes from this blade's Entity.
 * OnLoaded sets up the blade and toolbar, then fills the form. The PDV combo drives the
 * exemption-code combo, which drives the exemption text. Save either appends a new row or
 * overwrites the matching row in the invoice's list, refreshes the list blade, and closes this
 * blade.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Brabetia.Business.Core.Params;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using Newtonsoft.Json;
using ToastNotifications.Messages;

namespace Brabetia.Controls.PoreskaKategorija
{
	/// <summary>
	/// Interaction logic for PoreskaKategorija.xaml
	/// </summary>
	public partial class PoreskaKategorija : BaseUserControl
	{
		InvoicePoreskeKategorijeViewModel _currentEntity;
		Blade _currentBlade;
		InvoiceViewModel _parent;

		public PoreskaKategorija()
		{
			InitializeComponent();
		}

		#region properties

		/// <summary>
		/// Reads the blade's Entity again on each access, so this is only usable after InitBlade
		/// has set _currentBlade.
		/// </summary>
		public InvoicePoreskeKategorijeViewModel CurrentEntity
		{
			get
			{
				_currentEntity = _currentBlade.Entity as InvoicePoreskeKategorijeViewModel;
				return _currentEntity;
			}
		}

		/// <summary>
		/// Reads and parses the params JSON file on each access. Returns the first entry whose
		/// SifParam is "FakturaPDVStatus", or null if none matches.
		/// </summary>
		public QParam PdvStavkaTaxCategory
		{
			get
			{
				return JsonConvert.DeserializeObject<List<QParam>>(File.ReadAllText(Business.Core.Resources.ParamsJson))
					.FirstOrDefault(a => a.SifParam == "FakturaPDVStatus");
			}
		}

		#endregion

		private void OnSaveButtonClick(object sender, RoutedEventArgs e)
		{
			ToolbarCommands.StartSpin();
			// The form must pass Validate before any save.
			if (Validate())
			{
				// An empty InvoiceId marks a new row, since save sets InvoiceId on every row it
				// stores. Anything else is treated as an edit of an existing row.
				if (string.IsNullOrEmpty(CurrentEntity.InvoiceId))
				{
					var kategorija = this.gridItem.DataContext as InvoicePoreskeKategorijeViewModel;
					kategorija.InvoiceId = _parent.Id;
					kategorija.TaxCategory = this.cmbPDVKategorija.SelectedValue.ToString();
					kategorija.SifraOsnova = this.cmbSifraOsnova.SelectedValue.ToString();
					kategorija.BrojOdluke = this.txtBrojOdluke.Text;
					kategorija.IzuzeceText = this.txtIzuzeceText.Text;
					// The row number is one past the current count. For example, with 2 categories
					// already on the invoice the new row gets "3".
					kategorija.RedniBroj = (_parent.PoreskeKategorije.Count() + 1).ToString();

					// Each tax category may appear on an invoice at most once.
					if (_parent.PoreskeKategorije.Exists(a => a.TaxCategory == kategorija.TaxCategory))
					{
						notifier.ShowWarning("Ne možete istu kategoriju dodati više puta na račun!");
					}
					else
					{
						_parent.PoreskeKategorije.Add(kategorija);
						// The parent blade may hold either the category list or the invoice
						// itself. Whichever one it is gets refreshed before this blade closes.
						var kategorijaList = (_currentBlade.ParentBlade.Content as PoreskaKategorijaList);
						if (kategorijaList != null)
						{
							kategorijaList.OnRefreshButtonClick(this,null);
						}

						var invoice = (_currentBlade.ParentBlade.Content as Racun.Invoice);
						if (invoice != null)
						{
							invoice.OnRefreshButtonClick(this,null);
						}
						_manager.RemovePinnedWindow(_currentBlade);
					}
				}
				else if (this.cmbPDVKategorija.SelectedValue.ToString() != CurrentEntity.TaxCategory &&
					_parent.PoreskeKategorije.Exists(a => a.TaxCategory == this.cmbPDVKategorija.SelectedValue.ToString()))
				{
					notifier.ShowWarning("Ne možete istu kategoriju dodati više puta na račun!");
				}
				else
				{
					// The blade's entity may be a copy, so the stored row is found by its old
					// category and updated in place.
					var stavkaOrg = _parent.PoreskeKategorije.FirstOrDefault(a => a.TaxCategory == CurrentEntity.TaxCategory);
					stavkaOrg.InvoiceId = _parent.Id;
					stavkaOrg.TaxCategory = this.cmbPDVKategorija.SelectedValue.ToString();
					stavkaOrg.SifraOsnova = this.cmbSifraOsnova.SelectedValue.ToString();
					stavkaOrg.BrojOdluke = this.txtBrojOdluke.Text;
					stavkaOrg.IzuzeceText = this.txtIzuzeceText.Text;

					(_currentBlade.ParentBlade.Content as PoreskaKategorijaList).OnRefreshButtonClick(this,null);

					_manager.RemovePinnedWindow(_currentBlade);
				}
				ToolbarCommands.StopSpin();
			}
			else
			{
				notifier.ShowWarning("Morate popuniti obavezna polja!");
				ToolbarCommands.StopSpin();
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			InitBlade();
			// A non-null TaxCategory means an existing row. Its values are bound and preselected.
			// A new row gets an empty view model, which save later fills and adds.
			if (CurrentEntity.TaxCategory != null)
			{
				gridItem.DataContext = CurrentEntity;
				cmbPDVKategorija.SelectedValue = CurrentEntity.TaxCategory.ToString();
				cmbSifraOsnova.SelectedValue = CurrentEntity.SifraOsnova.ToString();
				txtBrojOdluke.Text = CurrentEntity.BrojOdluke;
			}
			else
			{
				this.gridItem.DataContext = new InvoicePoreskeKategorijeViewModel();
			}
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
		}

		private void cmbPDVKategorija_Selected(object sender, RoutedEventArgs e)
		{
			// With no selection, the exemption list falls back to the entity's saved category.
			var pdv = cmbPDVKategorija.SelectedValue?.ToString();
			List<PoreskoIzuzeceViewModel> list;
			if (string.IsNullOrEmpty(pdv))
			{
				list = _app.PoreskaIzuzeca.GetListByCategoryId(CurrentEntity.TaxCategory);
			}
			else
			{
				list = _app.PoreskaIzuzeca.GetListByCategoryId(pdv);
			}

			cmbSifraOsnova.ItemsSource = list;
		}

		private void cmbSifraOsnova_Selected(object sender, RoutedEventArgs e)
		{
			var osnov = cmbSifraOsnova.SelectedItem as PoreskoIzuzeceViewModel;
			// Picking an exemption code copies its text into the text box. Clearing the selection
			// clears the text.
			txtIzuzeceText.Text = osnov?.Text;
		}

		/// <summary>
		/// Checks both combos, so every empty required field is outlined in red in one pass.
		/// </summary>
		private bool Validate()
		{
			bool ret = true;
			if (cmbPDVKategorija.SelectedValue == null)
			{
				cmbPDVKategorija.BorderBrush = Brushes.Red;
				ret = false;
			}

			if (cmbSifraOsnova.SelectedValue == null)
			{
				cmbSifraOsnova.BorderBrush = Brushes.Red;
				ret = false;
			}

			return ret;
		}

		private void InitBlade()
		{
			_currentBlade = CurrentBlade(BladeEnums.PoreskeKategorijeName.ItemDetails.ToString());
			// The parent blade's Entity is the invoice that this row belongs to.
			_parent = _currentBlade.ParentBlade.Entity as InvoiceViewModel;
			// The PDV category choices are the Stavke of the FakturaPDVStatus parameter.
			this.cmbPDVKategorija.ItemsSource = this.PdvStavkaTaxCategory.Stavke;
			ToolbarSetup();
		}

		private void ToolbarSetup()
		{
			// The label depends on whether the row is new or existing, but both buttons call the
			// same save handler, which decides for itself between adding and updating.
			if (string.IsNullOrWhiteSpace(CurrentEntity.TaxCategory))
			{
				_currentBlade.ToolbarCommands.Add(new ToolbarButton()
				{
					Name = "Add",
					Title = "Dodaj",
					Icon = ResourcesUI.AddIcon
				});

				_currentBlade.ToolbarCommands.Last().Click += this.OnSaveButtonClick;
			}
			else
			{
				_currentBlade.ToolbarCommands.Add(new ToolbarButton()
				{
					Name = "Change",
					Title = "Izmeni",
					Icon = ResourcesUI.Change
				});

				_currentBlade.ToolbarCommands.Last().Click += this.OnSaveButtonClick;
			}

			ToolbarCommands.CreateButtons(_currentBlade.Id);
		}
	}
}
