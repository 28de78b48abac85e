/*
 * Hosts the form for adding or editing a single line item (stavka) on an invoice that is open in
 * the parent blade. OnLoaded first disables the computed fields and runs InitBlade, which resolves
 * the current blade and the parent InvoiceViewModel and fills the combo boxes and toolbar; only
 * then does it bind the form. Each edit to quantity, unit price or discount recomputes the gross
 * and net amounts, and a change to the net amount or tax rate recomputes VAT and the total. On
 * save, CheckTXT validates the form, then the item is either appended to the parent's Stavke list
 * or an existing entry is overwritten in place, the parent view is refreshed and the blade is
 * closed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.JediniceMere;
using Brabetia.Business.Core.Params;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Stavka
{
    /// <summary>
    /// Interaction logic for Item.xaml
    /// </summary>
    public partial class Item : BaseUserControl
    {
        /// <summary>
        /// Holds whatever the CurrentEntity getter last read from the blade; the getter overwrites
        /// it on every access.
        /// </summary>
        private ItemViewModel _currentEntity;
        private Blade _currentBlade;
        /// <summary>
        /// Invoice of the parent blade; its Stavke list receives saved items, and its DokTip
        /// decides whether the advance invoice rules apply.
        /// </summary>
        private InvoiceViewModel _parent;

        /// <summary>
        /// Lazily filled cache behind JedMereList, so the units file is read at most once per
        /// control instance.
        /// </summary>
        private List<JedinicaMere> _jedMereList;

        public Item()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the entity from _currentBlade on every access, so it only works after InitBlade
        /// has set _currentBlade. A null or blank Id means a new item and a set Id means an edit;
        /// OnLoaded, ToolbarSetup and OnSaveButtonClick all branch on it.
        /// </summary>
        public ItemViewModel CurrentEntity
        {
            get
            {
                _currentEntity = _currentBlade.Entity as ItemViewModel;
                return _currentEntity;
            }
        }

        /// <summary>
        /// Reads and deserializes the parameters file on every access and returns the parameter
        /// whose SifParam is "StavkaPDVStatus"; its Stavke feed the tax category combo box.
        /// </summary>
        public QParam PdvStavkaTaxCategory
        {
            get
            {
                string json = File.ReadAllText(Brabetia.Business.Core.Resources.ParamsJson);
                var lp = JArray.Parse(json);
                List<QParam> parameters = JsonConvert.DeserializeObject<List<QParam>>(json);
                return parameters.FirstOrDefault(a => a.SifParam == "StavkaPDVStatus");
            }
        }

        /// <summary>
        /// Units of measure loaded from the JSON file on first access and served from _jedMereList
        /// afterwards. Codes from this list are the combo box values, and NameSrbLtn is copied onto
        /// saved items.
        /// </summary>
        public List<JedinicaMere> JedMereList
        {
            get
            {
                if (_jedMereList == null)
                {
                    string json = File.ReadAllText(Brabetia.Business.Core.Resources.JediniceMereJson);
                    List<JedinicaMere> result = JsonConvert.DeserializeObject<List<JedinicaMere>>(json);
                    _jedMereList = result;
                }

                return _jedMereList;
            }
        }

        /// <summary>
        /// Must run before anything that reads CurrentEntity or _parent, which is why OnLoaded
        /// calls it before binding the form.
        /// </summary>
        private void InitBlade()
        {
            //inicijalizacija trenutnog blade-a, i parenta
            _currentBlade = CurrentBlade(BladeEnums.ItemName.Stavka.ToString());

            _parent = _currentBlade.ParentBlade.Entity as InvoiceViewModel;

            cmbPDVKategorija.ItemsSource = PdvStavkaTaxCategory.Stavke;
            // New items default to tax category "S"; an existing item keeps the category it was
            // saved with.
            cmbPDVKategorija.SelectedValue = CurrentEntity.Id == null ? "S" : CurrentEntity.TaxCategory;

            cmbJedinicaMere.ItemsSource = JedMereList;

            // For an advance invoice the quantity is fixed at 1 and the unit at code "H87", and
            // both inputs are locked; CheckTXT enforces the same rules again at save time.
            if (_parent.DokTip == InvoiceType_F.AvansniRacun.ToString())
            {
                txtKolicina.Text = 1.ToString();
                txtKolicina.IsEnabled = false;
                cmbJedinicaMere.SelectedValue = JedMereList.FirstOrDefault(a => a.Code == "H87").Code;
                cmbJedinicaMere.IsEnabled = false;
            }
            //pravljenje toolbara
            ToolbarSetup();

            // Rate items must be present before OnLoaded sets cmbPDV.SelectedValue for an existing
            // item, so this call has to stay inside InitBlade.
            FillComboBox();
        }

        /// <summary>
        /// Both buttons call OnSaveButtonClick, which checks CurrentEntity.Id again to choose
        /// between adding and updating; only the button's name, title and icon differ.
        /// </summary>
        private void ToolbarSetup()
        {
            //postavljanje ikona na dugmicima i registrovanje u toolbar-u
            ToolbarButton tb;
            if (string.IsNullOrWhiteSpace(CurrentEntity.Id))
            {
                tb = new ToolbarButton()
                {
                    Name = "Add",
                    Title = "Dodaj",
                    Icon = ResourcesUI.AddIcon
                };
                tb.Click += OnSaveButtonClick;
                _currentBlade.ToolbarCommands.Add(tb);
            }
            else
            {
                tb = new ToolbarButton()
                {
                    Name = "Change",
                    Title = "Izmeni",
                    Icon = ResourcesUI.Change
                };
                tb.Click += OnSaveButtonClick;
                _currentBlade.ToolbarCommands.Add(tb);
            }

            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        /// <summary>
        /// The values "0", "10" and "20" are the strings compared against in CheckTXT and
        /// cmbPDVKategorija_Selected, and FocusDealPDV parses the selected pair's Value as an
        /// integer percentage.
        /// </summary>
        private void FillComboBox()
        {
            cmbPDV.Items.Add(new ComboBoxPair<string, string>("0 %", "0"));
            cmbPDV.Items.Add(new ComboBoxPair<string, string>("10 %", "10"));
            cmbPDV.Items.Add(new ComboBoxPair<string, string>("20 %", "20"));
        }

        /// <summary>
        /// For an existing item the entity itself becomes the DataContext, and the numeric fields
        /// are shown rounded to 2 decimals. A new item gets a fresh ItemViewModel and the next
        /// ordinal from GetItemNumber.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            HideTxt();
            InitBlade();

            if (CurrentEntity.Id != null)
            {
                gridItem.DataContext = CurrentEntity;
                txtRedniBroj.Text = CurrentEntity.RedniBroj;
                txtCenaBt.Text = Math.Round(CurrentEntity.BrutoCena, 2).ToString();
                txtKolicina.Text = Math.Round(CurrentEntity.Kolicina, 2).ToString();
                txtJedCena.Text = Math.Round(CurrentEntity.JedinicnaCena, 2).ToString();
                txtRabata.Text = Math.Round(CurrentEntity.RabatProcenat, 2).ToString();
                cmbPDV.SelectedValue = CurrentEntity.PoreskaStopa.ToString();
                // Setting the text boxes here fires their change handlers, so the net amount, VAT
                // and total fields are recomputed from the loaded values.
                cmbJedinicaMere.SelectedValue = CurrentEntity.JedinicaMere.ToString();
            }
            else
            {
                gridItem.DataContext = new ItemViewModel();
                txtRedniBroj.Text = _app.Item.GetItemNumber();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Sets this thread's culture to sr-Latn-CS, which controls how later decimal.Parse and
            // ToString calls on the thread read and write numbers.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sr-Latn-CS");
        }

        /// <summary>
        /// Disables the fields that the FocusDeal methods compute or that OnLoaded fills, so the
        /// user cannot type in them directly.
        /// </summary>
        private void HideTxt()
        {
            txtCenaNt.IsEnabled = false;
            txtUkupno.IsEnabled = false;//automatski se unosi preko formule 
            txtIznosPDV.IsEnabled = false;
            txtRedniBroj.IsEnabled = false;
            txtCenaBt.IsEnabled = false;
        }
        /// <summary>
        /// StartSpin is paired with a StopSpin call on every exit path, including validation
        /// failure, a duplicate item and any exception. The blade is closed only after a successful
        /// add or update.
        /// </summary>
        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolbarCommands.StartSpin();
                if (CheckTXT())
                {
                    //dodavanje nove stavke
                    if (string.IsNullOrEmpty(CurrentEntity.Id))
                    {
                        ItemViewModel Stavka;
                        // Fills the ItemViewModel that OnLoaded set as DataContext, so any values
                        // bound from the XAML are kept alongside the fields copied here.
                        Stavka = gridItem.DataContext as ItemViewModel;
                        Stavka.Id = _app.Item.GenerateID().ToString();
                        Stavka.RedniBroj = txtRedniBroj.Text;
                        Stavka.Opis = txtOpis.Text;
                        Stavka.PoreskaOsnovica = Math.Round(Decimal.Parse(String.Format(txtCenaNt.Text)), 2);
                        Stavka.IznosPdv = Math.Round(Decimal.Parse(String.Format(txtIznosPDV.Text)), 2);
                        Stavka.Ukupno = Math.Round(Decimal.Parse(String.Format(txtUkupno.Text)), 2);
                        Stavka.JedinicnaCena = Math.Round(Decimal.Parse(String.Format(txtJedCena.Text)), 2);
                        Stavka.BrutoCena = Math.Round(Decimal.Parse(String.Format(txtCenaBt.Text)), 2);
                        Stavka.Kolicina = Math.Round(Decimal.Parse(String.Format(txtKolicina.Text)), 2);
                        Stavka.RabatProcenat = string.IsNullOrEmpty(txtRabata.Text) ? 0 : Math.Round(decimal.Parse(string.Format(txtRabata.Text)), 2);
                        // Discount amount is the percentage applied to the gross price: gross 100
                        // at 10 % gives a discount of 10.
                        Stavka.RabatIznos = Math.Round(Stavka.BrutoCena * (Stavka.RabatProcenat / 100), 2);
                        Stavka.PoreskaStopa = Convert.ToInt32(cmbPDV.SelectedValue);
                        // When no article code is entered, the ordinal number is used as the code,
                        // and that code is also the key for the duplicate check below.
                        Stavka.SifraArtikla = !String.IsNullOrEmpty(txtSifra.Text) ? txtSifra.Text : Stavka.RedniBroj ?? "";
                        Stavka.TaxCategory = cmbPDVKategorija.SelectedValue.ToString();
                        Stavka.JedinicaMere = cmbJedinicaMere.SelectedValue.ToString();
                        Stavka.JedinicaMereName = JedMereList.FirstOrDefault(a => a.Code == cmbJedinicaMere.SelectedValue.ToString()).NameSrbLtn;
                        //provera da se stavka ne doda 2 puta
                        if (_parent.Stavke.Exists(a => a.SifraArtikla == Stavka.SifraArtikla))
                        {
                            notifier.ShowWarning("Ne možete isti artikal dodati više puta na račun!");
                            ToolbarCommands.StopSpin();
                            return;
                        }
                        else
                        {
                            _parent.Stavke.Add(Stavka);

                            // The parent blade can host either an item list or the invoice form,
                            // so whichever one is present is refreshed.
                            ItemList itemList = _currentBlade.ParentBlade.Content as ItemList;

                            if (itemList != null)
                            {
                                itemList.OnRefreshButtonClick(this, null);
                            }

                            Racun.Invoice invoice = _currentBlade.ParentBlade.Content as Racun.Invoice;
                            if (invoice != null)
                            {
                                invoice.OnRefreshButtonClick(this, null);
                            }

                            // Called only after the item has been added, not when validation fails
                            // or a duplicate is found.
                            _app.Item.SaveItemNumber();
                        }
                    }
                    else
                    {
                        // Updates the item object inside the parent's list in place. Unlike the
                        // add branch, gross, net, VAT and total are parsed here without rounding.
                        ItemViewModel EditStavka = _parent.Stavke.FirstOrDefault(a => a.Id == CurrentEntity.Id);
                        EditStavka.Id = CurrentEntity.Id;
                        EditStavka.RedniBroj = txtRedniBroj.Text;
                        EditStavka.Opis = txtOpis.Text;
                        EditStavka.JedinicaMere = cmbJedinicaMere.SelectedValue.ToString();
                        EditStavka.JedinicaMereName = JedMereList.FirstOrDefault(a => a.Code == cmbJedinicaMere.SelectedValue.ToString()).NameSrbLtn;
                        EditStavka.Kolicina = Math.Round(Decimal.Parse(txtKolicina.Text), 2);
                        EditStavka.JedinicnaCena = Math.Round(Decimal.Parse(txtJedCena.Text), 2);
                        EditStavka.BrutoCena = Decimal.Parse(txtCenaBt.Text);
                        EditStavka.RabatProcenat = string.IsNullOrEmpty(txtRabata.Text) ? 0 : Math.Round(Decimal.Parse(txtRabata.Text), 2);
                        EditStavka.RabatIznos = Math.Round(EditStavka.BrutoCena * (EditStavka.RabatProcenat / 100), 2);
                        EditStavka.PoreskaStopa = Int32.Parse(cmbPDV.SelectedValue.ToString());
                        EditStavka.PoreskaOsnovica = Decimal.Parse(txtCenaNt.Text);
                        EditStavka.IznosPdv = Decimal.Parse(txtIznosPDV.Text);
                        EditStavka.Ukupno = Decimal.Parse(txtUkupno.Text);
                        EditStavka.IdInvoice = CurrentEntity.IdInvoice;
                        EditStavka.SifraArtikla = txtSifra.Text;
                        EditStavka.TaxCategory = cmbPDVKategorija.SelectedValue.ToString();
                        (_currentBlade.ParentBlade.Content as ItemList).OnRefreshButtonClick(this, null);
                    }
                    ToolbarCommands.StopSpin();
                    // Closes this blade once the item has been saved.
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    ToolbarCommands.StopSpin();
                }
            }
            catch (Exception exception)
            {
                // Any exception from parsing or saving is shown to the user as a warning, and the
                // blade stays open.
                notifier.ShowWarning(exception.Message);
                ToolbarCommands.StopSpin();
            }
            
        }

        /// <summary>
        /// Opens the product list as a child blade of this one.
        /// </summary>
        private void btnChoseProduct_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = BladeEnums.ProductName.ProductList.ToString();
            blade.Header = "Artikli";
            blade.MinWidth = 480;
            var artikli = new Product.ProductList();
            blade.Content = artikli;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void txtCenaBt_TextChange(object sender, RoutedEventArgs e)
        {
            FocusDealNETO();
        }

        private void txtRabat_TextChange(object sender, RoutedEventArgs e)
        {
            FocusDealNETO();
        }

        /// <summary>
        /// Gross is recomputed first and net second; FocusDealNETO also rewrites the gross field
        /// itself.
        /// </summary>
        private void txtKolicina_TextChange(object sender, RoutedEventArgs e)
        {
            FocusDealBruto();
            FocusDealNETO();
        }

        /// <summary>
        /// Changes to the net field cascade into VAT and total, so a quantity, price or discount
        /// edit flows through all the computed fields.
        /// </summary>
        private void txtCenaNt_TextChanged(object sender, TextChangedEventArgs e)
        {
            FocusDealPDV();
        }

        private void txtJedCena_TextChange(object sender, TextChangedEventArgs e)
        {
            FocusDealBruto();
            FocusDealNETO();
        }

        private void cmbPDV_Selected(object sender, RoutedEventArgs e)
        {
            FocusDealPDV();

            this.cmbPDV.ClearValue(BorderBrushProperty);
        }

        /// <summary>
        /// Any tax category other than "S" forces the rate to "0", which matches the consistency
        /// rule in CheckTXT.
        /// </summary>
        private void cmbPDVKategorija_Selected(object sender, RoutedEventArgs e)
        {
            if (cmbPDVKategorija.SelectedValue?.ToString() != "S")
            {
                cmbPDV.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Marks an empty text box with a red border when it loses focus, and clears the red border
        /// once it holds any text.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ClearValue(BorderBrushProperty);
            }
            else
            {
                textBox.BorderBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// Checks every required field and marks each empty or unparsable one in red before showing
        /// one combined warning. The two advance invoice rules instead warn and return false at
        /// once.
        /// </summary>
        private bool CheckTXT()
        {
            bool checkAllTxt = true;

            if (string.IsNullOrWhiteSpace(txtOpis.Text))
            {
                txtOpis.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }

            if (string.IsNullOrWhiteSpace(txtCenaBt.Text))
            {
                txtCenaBt.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }
            else if (!decimal.TryParse(String.Format(txtCenaBt.Text), out decimal dTxtCenaBt))
            {
                txtCenaBt.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }

            if (string.IsNullOrWhiteSpace(txtKolicina.Text))
            {
                txtKolicina.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }
            else
            {
                if (!decimal.TryParse(String.Format(txtKolicina.Text), out decimal dTxtKolicina))
                {
                    txtKolicina.BorderBrush = Brushes.Red;
                    checkAllTxt = false;
                }
                // On an advance invoice any quantity above 1 is rejected.
                if (_parent.DokTip == InvoiceType_F.AvansniRacun.ToString() && dTxtKolicina > 1)
                {
                    txtKolicina.BorderBrush = Brushes.Red;
                    notifier.ShowWarning("Kod avansnog računa količina mora biti 1!");
                    return false;
                }
            }

            if (string.IsNullOrWhiteSpace(txtJedCena.Text))
            {
                txtJedCena.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }
            else if (!decimal.TryParse(String.Format(txtJedCena.Text), out decimal dtxtJedCena))
            {
                txtJedCena.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }

            if (!string.IsNullOrWhiteSpace(txtRabata.Text))
                if (!decimal.TryParse(String.Format(txtRabata.Text), out decimal dtxtRabat))
                {
                    txtRabata.BorderBrush = Brushes.Red;
                    checkAllTxt = false;
                }

            // SelectionBoxItem is empty when nothing is selected, so this check catches a missing
            // unit.
            if (string.IsNullOrWhiteSpace(cmbJedinicaMere.SelectionBoxItem.ToString()))
            {
                cmbJedinicaMere.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }
            else if (_parent.DokTip == InvoiceType_F.AvansniRacun.ToString() && cmbJedinicaMere.SelectedValue.ToString() != "H87")
            {
                notifier.ShowWarning("Kod avansnog računa jedinica mere mora biti komad!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(cmbPDV.SelectionBoxItem.ToString()))
            {
                cmbPDV.BorderBrush = Brushes.Red;
                checkAllTxt = false;
            }

            // The tax consistency check below runs only when all required fields passed, so it can
            // rely on both combo boxes having a selection.
            if (!checkAllTxt)
            {
                notifier.ShowWarning("Morate popuniti obavezna polja!");
                return checkAllTxt;
            }

            // Category "S" needs a non-zero rate and every other category needs rate "0". For
            // example, "S" with 20 passes, while "S" with 0 or any other category with 10 fails.
            if (cmbPDVKategorija.SelectedValue.ToString() != "S")
            {
                if (cmbPDV.SelectedValue.ToString() != "0")
                {

                    notifier.ShowWarning("Ne slažu se poreska kategorija i poreska stopa!");
                    checkAllTxt = false;
                }
            }
            else if (cmbPDVKategorija.SelectedValue.ToString() == "S" && cmbPDV.SelectedValue.ToString() == "0")
            {
                notifier.ShowWarning("Ne slažu se poreska kategorija i poreska stopa!");
                checkAllTxt = false;
            }
            return checkAllTxt;
        }

        /// <summary>
        /// Gross equals quantity times unit price, rounded to 2 decimals; for example, 3 × 12.50
        /// gives 37.50. Parse errors from partial input are logged and the field keeps its old
        /// value.
        /// </summary>
        private void FocusDealBruto()
        {
            if (!string.IsNullOrWhiteSpace(txtKolicina.Text) && !string.IsNullOrWhiteSpace(txtJedCena.Text))
            {
                try
                {
                    decimal kol = decimal.Parse(txtKolicina.Text.ToString());
                    decimal cena = decimal.Parse(txtJedCena.Text.ToString()) * kol;

                    txtCenaBt.Text = Math.Round(cena, 2).ToString();
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtCenaBt.Text = string.Empty;
            }
        }

        /// <summary>
        /// Recomputes gross, then applies the discount percentage. For example, quantity 2 at 50
        /// gives 100, and a 10 % discount makes the net 90. If quantity or unit price is blank,
        /// only the net field is cleared.
        /// </summary>
        private void FocusDealNETO()
        {
            if (!string.IsNullOrWhiteSpace(txtKolicina.Text) && !string.IsNullOrWhiteSpace(txtJedCena.Text))
            {
                try
                {
                    decimal rab = string.IsNullOrEmpty(txtRabata.Text.ToString()) ? 0 : decimal.Parse(txtRabata.Text.ToString());
                    decimal kol = decimal.Parse(txtKolicina.Text.ToString());
                    decimal cena = decimal.Parse(txtJedCena.Text.ToString()) * kol;

                    txtCenaBt.Text = Math.Round(cena, 2).ToString();

                    if (rab != 0)
                    {
                        decimal cenaRab = cena * (rab / 100);
                        txtCenaNt.Text = Math.Round(cena - cenaRab, 2).ToString();
                    }
                    else
                    {
                        txtCenaNt.Text = Math.Round(cena, 2).ToString();
                    }
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtCenaNt.Text = string.Empty;
            }
        }

        /// <summary>
        /// VAT is the net amount times the selected rate, and the total is net plus VAT. For
        /// example, net 90 at 20 % gives VAT 18 and a total of 108. Without a net amount or a
        /// selected rate, both fields are cleared.
        /// </summary>
        private void FocusDealPDV()
        {
            if (!string.IsNullOrWhiteSpace(txtCenaNt.Text) && cmbPDV.SelectedItem != null)
            {
                try
                {
                    decimal cena = decimal.Parse(txtCenaNt.Text.ToString());
                    int pers = int.Parse(((dynamic)cmbPDV.SelectedItem).Value.ToString());
                    decimal calcPDV = cena * ((decimal)pers / 100);

                    txtIznosPDV.Text = Math.Round(calcPDV, 2).ToString();
                    txtUkupno.Text = Math.Round(cena + calcPDV, 2).ToString();
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            else
            {
                txtIznosPDV.Text = string.Empty;
                txtUkupno.Text = string.Empty;
            }
        }

        #region Text handling

        /// <summary>
        /// Blocks typed input containing any character other than digits, '.' or ','. Both
        /// separators are allowed because decimal.Parse reads them according to the current
        /// culture.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9.,]");
            e.Handled = regex.IsMatch(e.Text);
        }

        #endregion


    }
}
