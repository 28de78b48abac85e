/*
 * Edits one product in a blade. On load it finds its blade, fills the unit, tax, supplier and
 * category pickers and adds one save button to the toolbar. For an existing entity (non-null Id)
 * it also copies the stored values into the fields. The price fields feed each other through
 * TextChanged handlers: supplier price, discount percent and extra cost give txtZadnjaNabavnaCena,
 * which with the margin percent gives txtMarzaIznos, then txtVeleprodajnaCena, then
 * txtMaloprodajnaCena using the selected tax rate. Saving validates the fields, builds a fresh
 * ProductViewModel from the texts, then updates or inserts it depending on Id before closing the
 * blade.
 */
using Brabetia.Business.Core;
using Brabetia.Business.Core.JediniceMere;
using Brabetia.Business.ViewModel;
using Brabetia.Data.SqlLite;
using Brabetia.UI.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Product
{
    public partial class ProductDetails : BaseUserControl
    {
        #region Private Fields
        /// <summary>
        /// Set by InitBlade; CurrentEntity and the save, unload and toolbar code all read it, so
        /// none of them may run before OnLoaded has called InitBlade.
        /// </summary>
        Blade _currentBlade;
        ProductViewModel _currentEntity;
        /// <summary>
        /// Cache behind JedMereList, filled from the JSON file on first access and kept for the
        /// life of this control instance.
        /// </summary>
        List<JedinicaMere> _jedMereList;
        #endregion

        public ProductDetails()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Reads _currentBlade.Entity again on every access instead of trusting the field, and
        /// returns null if the entity is not a ProductViewModel; calling it before InitBlade throws
        /// because _currentBlade is still null.
        /// </summary>
        public ProductViewModel CurrentEntity
        {
            get
            {
                _currentEntity = _currentBlade.Entity as ProductViewModel;
                return _currentEntity;
            }
        }
        /// <summary>
        /// Lazily reads and deserializes the unit list once; later calls return the same list
        /// without touching the file again.
        /// </summary>
        public List<JedinicaMere> JedMereList
        {
            get
            {
                if (_jedMereList == null)
                {
                    string allText = File.ReadAllText(Brabetia.Business.Core.Resources.JediniceMereJson);
                    _jedMereList = JsonConvert.DeserializeObject<List<JedinicaMere>>(allText);
                }
                return _jedMereList;
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// The blade must be resolved first, because ToolbarSetup reads CurrentEntity and
        /// _currentBlade.
        /// </summary>
        void InitBlade()
        {
            _currentBlade = CurrentBlade(Brabetia.UI.Core.BladeEnums.ProductName.ProductDetails.ToString());
            cmbJedinicaMere.ItemsSource = JedMereList;
            ToolbarSetup();

            FillComboBox();
        }

        /// <summary>
        /// Both branches add a button named "Add" wired to OnSaveButtonClick and differ only in
        /// title and icon: a null Id means a new product, otherwise an edit. CreateButtons then
        /// renders the blade's commands for this blade's Id.
        /// </summary>
        private void ToolbarSetup()
        {
            if (CurrentEntity.Id == null)
            {
                ToolbarButton add = new ToolbarButton
                {
                    Name = "Add",
                    Title = "Dodaj",
                    Icon = Brabetia.UI.Core.ResourcesUI.AddIcon
                };
                add.Click += OnSaveButtonClick;
                _currentBlade.ToolbarCommands.Add(add);
            }
            else
            {
                ToolbarButton add = new ToolbarButton
                {
                    Name = "Add",
                    Title = "Sačuvaj",
                    Icon = Brabetia.UI.Core.ResourcesUI.SaveIcon
                };
                add.Click += OnSaveButtonClick;
                _currentBlade.ToolbarCommands.Add(add);
            }
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        /// <summary>
        /// Also called after a new category is saved, so it has to be safe to run repeatedly: the
        /// tax items are cleared before being re-added, so the three rates are never duplicated.
        /// </summary>
        private void FillComboBox()
        {
            cmbPorez.Items.Clear();
            // Anonymous items carry a display Text and a string Value;
            // IzracunavanjeMaloprodajneCene reads Value through dynamic because the type has no
            // name.
            cmbPorez.Items.Add(new { Text = "0 %", Value = "0" });
            cmbPorez.Items.Add(new { Text = "10 %", Value = "10" });
            cmbPorez.Items.Add(new { Text = "20 %", Value = "20" });

            var suppliers = _app.Partner.GetSuppliers();
            // Resetting ItemsSource to null before assigning makes the box rebind even if the
            // service returns the same list instance.
            cmbDobavljac.ItemsSource = null;
            cmbDobavljac.ItemsSource = suppliers;

            var kategorija = _app.Category.GetAll();
            cmbKategorija.ItemsSource = null;
            cmbKategorija.ItemsSource = kategorija;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Computes txtZadnjaNabavnaCena as supplier price minus the discount percent of that price
        /// plus the extra cost as a flat amount, e.g. 100 with 10 and 5 gives 100 - 10 + 5 = 95.
        /// Discount and extra cost are optional and skipped when blank. This result is not rounded,
        /// unlike the later steps. On a parse error the exception is logged and the target keeps
        /// its previous text.
        /// </summary>
        void IzracunavanjeZadnjeNabavneCene()
        {
            if (!String.IsNullOrWhiteSpace(txtVPCDobavljaca.Text))
            {
                try
                {
                    decimal konacnaNabavna = decimal.Parse(txtVPCDobavljaca.Text.ToString());
                    decimal konacanIznos = konacnaNabavna;
                    if (!String.IsNullOrWhiteSpace(txtRabatPr.Text))
                    {
                        decimal osnovaRabat = decimal.Parse(txtRabatPr.Text.ToString());
                        decimal rabatIznos = konacnaNabavna * (osnovaRabat / 100);
                        konacanIznos = konacanIznos - rabatIznos;
                    }
                    if (!String.IsNullOrWhiteSpace(txtZavisniTrosak.Text))
                    {
                        decimal osnovaZTkoef = decimal.Parse(txtZavisniTrosak.Text.ToString());
                        konacanIznos = konacanIznos + osnovaZTkoef;
                    }
                    txtZadnjaNabavnaCena.Text = konacanIznos.ToString();
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtZadnjaNabavnaCena.Text = string.Empty;
            }
        }

        /// <summary>
        /// Wholesale price is the purchase price plus the margin amount, rounded to two places,
        /// e.g. 95 + 19 = 114. It is cleared when either input is blank.
        /// </summary>
        void IzracunavanjeVeleprodajneCene()
        {
            if (!String.IsNullOrWhiteSpace(txtZadnjaNabavnaCena.Text) && !String.IsNullOrWhiteSpace(txtMarzaIznos.Text))
            {
                try
                {
                    decimal osnova = decimal.Parse(txtZadnjaNabavnaCena.Text.ToString());
                    decimal osnovaMarza = decimal.Parse(txtMarzaIznos.Text.ToString());
                    decimal konacanIznos = osnova + osnovaMarza;
                    txtVeleprodajnaCena.Text = Math.Round(konacanIznos, 2).ToString();
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtVeleprodajnaCena.Text = string.Empty;
            }
        }

        /// <summary>
        /// Margin amount is the purchase price times the margin percent, e.g. 95 at 20 gives 19.
        /// txtVPCDobavljaca must also be non-blank even though it is not used in the formula.
        /// </summary>
        void IzracunavanjeMarze()
        {
            if (!String.IsNullOrWhiteSpace(txtVPCDobavljaca.Text) && !String.IsNullOrWhiteSpace(txtZadnjaNabavnaCena.Text) && !String.IsNullOrWhiteSpace(txtMarzaPr.Text))
            {
                try
                {
                    decimal marzaPr = decimal.Parse(txtMarzaPr.Text.ToString());
                    decimal marzaIznos = decimal.Parse(txtZadnjaNabavnaCena.Text.ToString()) * (marzaPr / 100);
                    txtMarzaIznos.Text = Math.Round(marzaIznos, 2).ToString();
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtMarzaIznos.Text = string.Empty;
            }
        }

        /// <summary>
        /// Retail price is the wholesale price plus tax at the selected rate, rounded to two
        /// places, e.g. 114 at 20 gives 114 + 22.8 = 136.8. It stays empty until a tax rate is
        /// selected.
        /// </summary>
        void IzracunavanjeMaloprodajneCene()
        {
            if (!String.IsNullOrWhiteSpace(txtVeleprodajnaCena.Text) && cmbPorez.SelectedItem != null)
            {
                try
                {
                    decimal osnova = decimal.Parse(txtVeleprodajnaCena.Text.ToString());
                    decimal poreskaStopa = decimal.Parse(((dynamic)cmbPorez.SelectedItem).Value.ToString());
                    decimal porez = osnova * (poreskaStopa / 100);
                    decimal konacanIznos = osnova + porez;
                    txtMaloprodajnaCena.Text = Math.Round(konacanIznos, 2).ToString();

                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtMaloprodajnaCena.Text = string.Empty;
            }
        }

        /// <summary>
        /// Checks every rule instead of stopping at the first failure, so all invalid controls are
        /// outlined in red in one pass. Discount and extra cost are not required; the save treats
        /// them as zero when empty.
        /// </summary>
        bool CheckTXT()
        {
            bool isOk = true;
            if (string.IsNullOrWhiteSpace(txtSifra.Text))
            {
                txtSifra.BorderBrush = Brushes.Red;
                isOk = false;
            }
            if (cmbJedinicaMere.SelectedValue == null)
            {
                cmbJedinicaMere.BorderBrush = Brushes.Red;
                isOk = false;
            }
            if (string.IsNullOrWhiteSpace(txtNaziv.Text))
            {
                txtNaziv.BorderBrush = Brushes.Red;
                isOk = false;
            }
            if (string.IsNullOrWhiteSpace(txtVPCDobavljaca.Text))
            {
                txtVPCDobavljaca.BorderBrush = Brushes.Red;
                isOk = false;
            }
            else
            {
                // Only supplier price and margin percent are test-parsed here. The other numeric
                // fields parsed on save are either optional or computed, and a failure there is
                // caught by the save's handler.
                if (!decimal.TryParse(string.Format(txtVPCDobavljaca.Text), out decimal result))
                {
                    txtVPCDobavljaca.BorderBrush = Brushes.Red;
                    isOk = false;
                }
            }
            if (string.IsNullOrWhiteSpace(txtMarzaPr.Text))
            {
                txtMarzaPr.BorderBrush = Brushes.Red;
                isOk = false;
            }
            else
            {
                if (!decimal.TryParse(string.Format(txtMarzaPr.Text), out decimal result))
                {
                    txtMarzaPr.BorderBrush = Brushes.Red;
                    isOk = false;
                }
            }
            if (string.IsNullOrWhiteSpace(cmbPorez.SelectionBoxItem.ToString()))
            {
                cmbPorez.BorderBrush = Brushes.Red;
                isOk = false;
            }
            return isOk;
        }
        #endregion

        #region Events
        /// <summary>
        /// The three input handlers share one recomputation, so any change to price, discount or
        /// extra cost refreshes the purchase price and starts the chain below.
        /// </summary>
        private void txtVPCDobavljaca_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeZadnjeNabavneCene();
        }

        private void txtRabatPr_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeZadnjeNabavneCene();
        }

        private void txtZavisniTrosak_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeZadnjeNabavneCene();
        }

        private void txtMarzaPr_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeMarze();
        }

        private void txtMarzaIznos_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeVeleprodajneCene();
        }

        private void txtVeleprodajnaCena_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeMaloprodajneCene();
        }

        /// <summary>
        /// Wholesale and retail are recomputed first with the current margin amount. The margin is
        /// recomputed last, and if its text changes, txtMarzaIznos_TextChanged recomputes wholesale
        /// and therefore retail with the new amount. This leaves all fields consistent whichever
        /// way the cascade runs.
        /// </summary>
        private void TxtZadnjaNabavnaCena_TextChanged(object sender, TextChangedEventArgs e)
        {
            IzracunavanjeVeleprodajneCene();
            IzracunavanjeMaloprodajneCene();
            IzracunavanjeMarze();
        }

        private void cmbPorez_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IzracunavanjeMaloprodajneCene();
            // Choosing a rate removes any red outline CheckTXT put on the tax box.
            cmbPorez.ClearValue(Control.BorderBrushProperty);
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Closes any windows opened as children of this blade when it is unloaded.
            _currentBlade.Children.ForEach(a => _manager.RemovePinnedWindow(a));
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.spKategorija.Visibility = Visibility.Collapsed;

            // InitBlade runs first because everything after it reads CurrentEntity through
            // _currentBlade.
            InitBlade();
            // The computed fields are disabled so they change only through the calculation
            // handlers.
            txtZadnjaNabavnaCena.IsEnabled = false;
            txtMarzaIznos.IsEnabled = false;

            // Only the input fields are copied from the stored product. The computed prices are
            // not; setting these texts lets the TextChanged chain recompute them, and retail
            // appears once the tax rate is selected.
            if (CurrentEntity.Id != null)
            {
                txtSifra.Text = CurrentEntity.Sifra;
                txtBarKod.Text = CurrentEntity.BarKod;
                txtOznaka.Text = CurrentEntity.OznakaProizvoda;
                txtNaziv.Text = CurrentEntity.Naziv;
                cmbJedinicaMere.SelectedValue = CurrentEntity.JedinicaMere;
                txtVPCDobavljaca.Text = CurrentEntity.VPCDobavljaca.ToString();
                txtRabatPr.Text = CurrentEntity.RabatPr.ToString();
                txtZavisniTrosak.Text = CurrentEntity.ZavisniTrosak.ToString();
                txtMarzaPr.Text = CurrentEntity.MarzaPr.ToString();
                cmbPorez.SelectedValue = CurrentEntity.Porez.ToString();
                // The supplier is looked up by the stored DobavljacID and its Id is selected.
                cmbDobavljac.SelectedValue = _app.Partner.GetPartnerById(CurrentEntity.DobavljacID).Id;
                cmbKategorija.SelectedValue = CurrentEntity.Kategorija.Id;
            }
        }

        void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            // The spinner is stopped after the try/catch, so it stops whether the save succeeds,
            // fails validation or throws.
            ToolbarCommands.StartSpin();
            try
            {
                if (CheckTXT())
                {
                    // A new view model is built from the form rather than editing CurrentEntity;
                    // for an update only the Id is carried over.
                    ProductViewModel productViewModel = new ProductViewModel();

                    PartnerViewModel selectedPartner = cmbDobavljac.SelectedItem as PartnerViewModel;
                    CategoryViewModel selectedCategory = cmbKategorija.SelectedItem as CategoryViewModel;

                    // Supplier and category are optional; without a selection their ids are left
                    // unset on the new model.
                    if (selectedPartner != null)
                    {
                        productViewModel.DobavljacID = selectedPartner.Id;
                    }
                    if (selectedCategory != null)
                    {
                        productViewModel.KategorijaID = selectedCategory.Id;
                    }

                    productViewModel.Sifra = txtSifra.Text;
                    productViewModel.BarKod = txtBarKod.Text;
                    productViewModel.Naziv = txtNaziv.Text;
                    productViewModel.OznakaProizvoda = txtOznaka.Text;
                    productViewModel.JedinicaMere = cmbJedinicaMere.SelectedValue.ToString();
                    // Every decimal is rounded to two places with Math.Round's default to-even
                    // rounding, e.g. 12.345 becomes 12.34 and 12.355 becomes 12.36.
                    productViewModel.VPCDobavljaca = Math.Round(decimal.Parse(txtVPCDobavljaca.Text.ToString()), 2);
                    // An empty discount or extra cost is stored as zero, matching how the
                    // calculation skips blank values.
                    productViewModel.RabatPr = !String.IsNullOrEmpty(txtRabatPr.Text) ? Math.Round(decimal.Parse(txtRabatPr.Text.ToString()), 2) : decimal.Zero;
                    productViewModel.ZavisniTrosak = !String.IsNullOrEmpty(txtZavisniTrosak.Text) ? Math.Round(decimal.Parse(txtZavisniTrosak.Text.ToString()), 2) : decimal.Zero;
                    productViewModel.ZadnjaNabavnaCena = Math.Round(decimal.Parse(txtZadnjaNabavnaCena.Text.ToString()), 2);
                    productViewModel.MarzaPr = Math.Round(decimal.Parse(txtMarzaPr.Text.ToString()), 2);
                    productViewModel.MarzaIznos = Math.Round(decimal.Parse(txtMarzaIznos.Text.ToString()), 2);
                    productViewModel.VeleprodajnaCena = Math.Round(decimal.Parse(txtVeleprodajnaCena.Text.ToString()), 2);
                    productViewModel.Porez = Math.Round(decimal.Parse(cmbPorez.SelectedValue.ToString()), 2);
                    productViewModel.MaloprodajnaCena = Math.Round(decimal.Parse(txtMaloprodajnaCena.Text.ToString()), 2);

                    // A non-null Id on the loaded entity means an update; otherwise a fresh id is
                    // generated and the product is inserted.
                    if (CurrentEntity.Id != null)
                    {
                        productViewModel.Id = CurrentEntity.Id;

                        _app.Product.UpdateProduct(productViewModel);
                    }
                    else
                    {
                        productViewModel.Id = _app.Product.GenerateProductId().ToString();
                        _app.Product.AddToProductTable(productViewModel);
                    }

                    notifier.ShowSuccess("Uspešno ste dodali novi proizvod.");
                    // If the parent blade shows a ProductList it is refreshed so the saved product
                    // appears, and then this blade is closed.
                    ProductList productList = _currentBlade.ParentBlade.Content as ProductList;
                    if (null != productList)
                    {
                        productList.OnRefreshButtonClick(this, null);
                    }
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    notifier.ShowWarning("Popunite obavezna polja.");
                }
            }
            catch (Exception)
            {
                notifier.ShowWarning("Greška kod dodavanja proizvoda.");
            }
            ToolbarCommands.StopSpin();
        }

        /// <summary>
        /// Shared focus handler: a non-blank box loses its red outline, a blank one gets it. Only
        /// emptiness is checked here, not whether the text is numeric.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (!String.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ClearValue(Control.BorderBrushProperty);
            }
            else
            {
                textBox.BorderBrush = Brushes.Red;
            }
        }

        void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Cancels any typed text that contains a character other than a digit, '.' or ','.
            Regex regex = new Regex("[^0-9.,]"); //regex that matches disallowed text  
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Shows the inline panel for entering a new category.
        /// </summary>
        private void btnDodajKategoriju_Click(object sender, RoutedEventArgs e)
        {
            this.spKategorija.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A blank name adds nothing. In every case the pickers are reloaded, item.Id is selected,
        /// the input is cleared and the panel is hidden. A new category is stored before the
        /// reload, so it is already in the list when it is selected.
        /// </summary>
        private void btnPotvrdiKategoriju_Click(object sender, RoutedEventArgs e)
        {
            string imeKategorije = txtImeKategorije.Text;
            var item = new CategoryViewModel();
            if (!string.IsNullOrWhiteSpace(imeKategorije))
            {
                item.Id = _app.Category.GenereteID().ToString();
                item.Value = imeKategorije;
                _app.Category.AddToCategoryTable(item);
            }
            FillComboBox();

            cmbKategorija.SelectedValue = item.Id;
            txtImeKategorije.Text = "";
            this.spKategorija.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Any mouse press on the panel hides it without saving.
        /// </summary>
        private void spKategorija_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.spKategorija.Visibility = Visibility.Collapsed;
        }
        #endregion
    }
}
