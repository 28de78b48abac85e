/*
 * Lists products in a blade-hosted data grid and acts in one of two modes: browsing products, or
 * picking one for an invoice item form. On load, InitBlade finds this control's blade, sets
 * selection mode from the parent blade, builds the toolbar for that mode and binds the grid to the
 * full product list from _app.Product. Search, refresh and double-click work against that cached
 * list, and opening or adding a product shows a ProductDetails blade next to this one. A handler
 * also reads the first sheet of an Excel workbook through OLE DB and builds a transactional SQL
 * script of Product inserts, with cell positions taken from a JSON mapper.
 */
using FontAwesome.WPF;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Excel;
using Brabetia.UI.Contracts;
using Brabetia.UI.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Brabetia.Data.Entity;
using Brabetia.Controls.Stavka;
using MixModes.Synergy.VisualFramework.Windows;
using WF = System.Windows.Forms;
using Brabetia.Business.Core.Enums;

namespace Brabetia.Controls.Product
{
    /// <summary>
    /// Interaction logic for ProductList.xaml
    /// </summary>
    public partial class ProductList : UI.Core.BaseUserControl
    {
        /// <summary>
        /// Blade hosting this control, resolved in InitBlade; toolbar buttons, child blades and the
        /// parent-blade checks all go through it, so it must be set before they run.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Full unfiltered product list; the search filter always starts from it, not from the
        /// grid's current items.
        /// </summary>
        private List<ProductViewModel> _products;

        /// <summary>
        /// True when the parent blade is an invoice item form; it picks which toolbar buttons are
        /// built.
        /// </summary>
        private bool _selectionMode;

        public ProductList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a ProductDetails blade for the chosen product; a null selection does nothing.
        /// </summary>
        private void ChoseProduct(ProductViewModel selected)
        {
            if(selected != null)
            {
                // Header falls back to an empty string when Sifra is null, and the blade's Entity
                // is the result of Clone() rather than the grid item itself.
                Blade blade = new Blade()
                {
                    Id = BladeEnums.ProductName.ProductDetails.ToString(),
                    Header = selected.Sifra is null ? "" : selected.Sifra,
                    MinWidth = 620,
                    Entity = selected.Clone()
                };
                ProductDetails productDetails = new ProductDetails();
                blade.Content = productDetails;
                Blades.ShowBlade(blade, _currentBlade, true);
            }
        }

        /// <summary>
        /// Startup sequence called from OnLoaded; the order matters because each step uses the
        /// result of the one before.
        /// </summary>
        private void InitBlade()
        {
            _currentBlade = CurrentBlade(UI.Core.BladeEnums.ProductName.ProductList.ToString());
            // Must run before ToolbarSetup, which reads _selectionMode to choose its buttons.
            CheckSelection();
            ToolbarSetup();
            // FillGrid only replaces _products, so the grid is bound to the new list on the next
            // line.
            FillGrid();
            dgProducts.ItemsSource = _products;
        }

        private void FillGrid()
        {
            _products = _app.Product.GetAllProducts();
        }

        /// <summary>
        /// Browse mode gets Add, Refresh and Excel buttons; selection mode gets a Chose button,
        /// disabled until a row is selected, plus Add. Either way the buttons are rendered by
        /// CreateButtons afterwards.
        /// </summary>
        private void ToolbarSetup()
        {
            if (!_selectionMode)
            {
                ToolbarButton btnAdd = new ToolbarButton()
                {
                    Name = "Add",
                    Title = "Dodaj artikal",
                    Icon = ResourcesUI.AddIcon,
                };
                btnAdd.Click += Add_Click;
                _currentBlade.ToolbarCommands.Add(btnAdd);


                ToolbarButton btnRefresh = new ToolbarButton()
                {
                    Name = "Refresh",
                    Title = "Osveži",
                    Icon = ResourcesUI.RefreshIcon,
                };
                btnRefresh.Click += OnRefreshButtonClick;
                _currentBlade.ToolbarCommands.Add(btnRefresh);

                ToolbarButton btnExcel = new ToolbarButton()
                {
                    Name = "Excel",
                    Title = "Izvezi u Excel",
                    Icon = ResourcesUI.ExcelIcon,
                };
                btnExcel.Click += OnExcelButtonClick;
                _currentBlade.ToolbarCommands.Add(btnExcel);
            }
            else
            {
                // Named "Chose" so dgProducts_SelectionChanged can find it again among the
                // rendered toolbar buttons.
                ToolbarButton btnChose = new ToolbarButton()
                {
                    Name = "Chose",
                    Title = "Edituj",
                    Icon = ResourcesUI.Edit,
                    IsEnabled = false,
                };
                btnChose.Click += Chose_Click;
                _currentBlade.ToolbarCommands.Add(btnChose);


                ToolbarButton btnAdd = new ToolbarButton()
                {
                    Name = "Add",
                    Title = "Dodaj proizvod",
                    Icon = ResourcesUI.AddIcon,
                };
                btnAdd.Click += Add_Click;
                _currentBlade.ToolbarCommands.Add(btnAdd);

            }
            // Runs after all commands are added, so every button built above is included.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        /// <summary>
        /// Only turns selection mode on; it never resets it to false.
        /// </summary>
        private void CheckSelection()
        {
            if (_currentBlade.ParentBlade.Id == BladeEnums.ItemName.Stavka.ToString())
            {
                _selectionMode = true;
            }
        }

        /// <summary>
        /// Reloads products from _app.Product; any text in the search box is not reapplied to the
        /// new list.
        /// </summary>
        public void OnRefreshButtonClick(object sender, RoutedEventArgs e)
        {
            // Clearing ItemsSource first makes the grid rebind and re-read the new list.
            dgProducts.ItemsSource = null;
            FillGrid();
            dgProducts.ItemsSource = _products;
        }

        /// <summary>
        /// Opens an ExportToExcel blade; the final false argument differs from the product blades,
        /// which pass true.
        /// </summary>
        public void OnExcelButtonClick(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade()
            {
                Id = BladeEnums.ExportToExcellName.ExportToExcell.ToString(),
                Header = "Izvoz u Excel",
                MinWidth = 530,
            };
            ExportToExcel excelControl = new ExportToExcel();
            blade.Content = excelControl;
            Blades.ShowBlade(blade, _currentBlade, false);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Empty cells arrive as DBNull and become 0; other values go through Convert.ToDecimal, so
        /// a text cell that does not parse in the current culture throws FormatException.
        /// </summary>
        private static decimal ToDecimalOrZero(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        /// <summary>
        /// Excel import: choose a workbook, optionally choose a JSON mapper, read the first listed
        /// sheet and build an insert script. Cancelling the first dialog does nothing.
        /// </summary>
        private void OnExcelImportButtonClick(object sender, RoutedEventArgs e)
        {
            WF.OpenFileDialog dlg = new WF.OpenFileDialog();
            dlg.Filter = "Excel files (*.xlsx)|*.xlsx";
            dlg.Title = "Izbor Excel fajla za uvoz...";
            if (dlg.ShowDialog() == WF.DialogResult.OK)
            {

                string excelPath = dlg.FileName;

                // Cancelling the mapper dialog keeps the default mapping below instead of
                // aborting.
                WF.OpenFileDialog dialogMapper = new WF.OpenFileDialog();
                dialogMapper.Filter = "Brabetia maper fajl (*.json)|*.json";
                dialogMapper.Title = "Izbor Brabetia mapper fajla za uvoz Artikala...";

                // Default mapping from Product field to zero-based sheet column, from Sifra at 0
                // through MaloprodajnaCena at 16.
                JObject rawBrabetiaObject = JObject.Parse("{\"Sifra\":0,\"BarKod\":1,\"Naziv\":2,\"OznakaProizvoda\":3,\"KategorijaID\":4,\"JedinicaMere\":5,\"DobavljacID\":6,\"VPCDobavljaca\":7,\"RabatPr\":8,\"MPCDobavljaca\":9,\"ZavisniTrosak\":10,\"ZadnjaNabavnaCena\":11,\"MarzaPr\":12,\"MarzaIznos\":13,\"VeleprodajnaCena\":14,\"Porez\":15,\"MaloprodajnaCena\":16}");

                if (dialogMapper.ShowDialog() == WF.DialogResult.OK)
                {

                    string fileText = File.ReadAllText(dialogMapper.FileName);
                    try
                    {
                        // A mapper that is not valid JSON stops the import with a message before
                        // the workbook is opened.
                        rawBrabetiaObject = JObject.Parse(fileText);
                    }
                    catch (Exception)
                    {

                        MessageBox.Show("Nesipravan format mapera za Artikle!");
                        return;
                    }
                }


                using OleDbConnection dbConnection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelPath + ";Extended Properties=\"Excel 12.0;HDR=No;IMEX=1\"");
                // HDR=No makes the provider treat the first row as data, which is why columns are
                // read by position and row 0 is skipped below; IMEX=1 asks it to read mixed-type
                // columns as text.
                dbConnection.Open();
                // The schema lists the workbook's sheets; only the first entry's TABLE_NAME is
                // used, and an empty list leaves sheetName empty.
                DataTable schema = dbConnection.GetSchema("Tables");
                string sheetName = "";
                if (schema.Rows.Count > 0)
                {
                    sheetName = schema.Rows[0]["TABLE_NAME"].ToString();
                }

                // The schema table is only needed for the sheet name, so it is released before the
                // data is read.
                schema.Clear();
                schema.Dispose();

                // With no sheet found, nothing is read and the connection is just closed.
                if (!string.IsNullOrEmpty(sheetName))
                {
                    using OleDbCommand dbCommand = dbConnection.CreateCommand();
                    // Sheet names from the schema are used inside square brackets as the table
                    // name.
                    dbCommand.CommandText = "Select * From [" + sheetName + "]";
                    dbCommand.CommandType = CommandType.Text;

                    using OleDbDataReader dbReader = dbCommand.ExecuteReader();

                    // Loads the whole sheet into memory so rows can be indexed by position.
                    DataTable tb = new DataTable();
                    tb.Load(dbReader);
                    dbReader.Close();
                    // Each index takes the mapper's number for that key, or 0 when the value
                    // counts as null or empty, so unmapped fields read column 0. Convert.ToInt16
                    // throws on values outside the short range.
                    int idxS = rawBrabetiaObject != null ? (!rawBrabetiaObject["Sifra"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["Sifra"]) : 0) : (0);
                    int idxB = rawBrabetiaObject != null ? (!rawBrabetiaObject["BarKod"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["BarKod"]) : 0) : (0);
                    int idxN = rawBrabetiaObject != null ? (!rawBrabetiaObject["Naziv"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["Naziv"]) : 0) : (0);
                    int idxO = rawBrabetiaObject != null ? (!rawBrabetiaObject["OznakaProizvoda"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["OznakaProizvoda"]) : 0) : (0);
                    int idxK = rawBrabetiaObject != null ? (!rawBrabetiaObject["KategorijaID"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["KategorijaID"]) : 0) : (0);
                    int? idxSK = rawBrabetiaObject != null ? (!rawBrabetiaObject["StandardnaKolicina"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["StandardnaKolicina"]) : 0) : (0);
                    int idxJ = rawBrabetiaObject != null ? (!rawBrabetiaObject["JedinicaMere"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["JedinicaMere"]) : 0) : (0);
                    int idxD = rawBrabetiaObject != null ? (!rawBrabetiaObject["DobavljacID"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["DobavljacID"]) : 0) : (0);
                    int idxVPCD = rawBrabetiaObject != null ? (!rawBrabetiaObject["VPCDobavljaca"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["VPCDobavljaca"]) : 0) : (0);
                    int idxRabPr = rawBrabetiaObject != null ? (!rawBrabetiaObject["RabatPr"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["RabatPr"]) : 0) : (0);
                    int? idxPorD = rawBrabetiaObject != null ? (!rawBrabetiaObject["PorezPrDobavljaca"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["PorezPrDobavljaca"]) : 0) : (0);
                    int idxMCPD = rawBrabetiaObject != null ? (!rawBrabetiaObject["MPCDobavljaca"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["MPCDobavljaca"]) : 0) : (0);
                    int idxZav = rawBrabetiaObject != null ? (!rawBrabetiaObject["ZavisniTrosak"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["ZavisniTrosak"]) : 0) : (0);
                    int idxZNC = rawBrabetiaObject != null ? (!rawBrabetiaObject["ZadnjaNabavnaCena"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["ZadnjaNabavnaCena"]) : 0) : (0);
                    int idxMarPr = rawBrabetiaObject != null ? (!rawBrabetiaObject["MarzaPr"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["MarzaPr"]) : 0) : (0);
                    int idxMarIzn = rawBrabetiaObject != null ? (!rawBrabetiaObject["MarzaIznos"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["MarzaIznos"]) : 0) : (0);
                    int idxVP = rawBrabetiaObject != null ? (!rawBrabetiaObject["VeleprodajnaCena"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["VeleprodajnaCena"]) : 0) : (0);
                    int idxPor = rawBrabetiaObject != null ? (!rawBrabetiaObject["Porez"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["Porez"]) : 0) : (0);
                    int idxMP = rawBrabetiaObject != null ? (!rawBrabetiaObject["MaloprodajnaCena"].IsNullOrEmpty() ? Convert.ToInt16(rawBrabetiaObject["MaloprodajnaCena"]) : 0) : (0);
                    // The script opens a transaction so all row inserts sit between BEGIN
                    // TRANSACTION and COMMIT.
                    string sqlProductQuery = "BEGIN TRANSACTION;" + Environment.NewLine;
                    string sqlQuery1 = $"INSERT INTO Product (Id,Sifra,BarKod,Naziv,OznakaProizvoda,KategorijaID,StandardnaKolicina,JedinicaMere,DobavljacID,VPCDobavljaca,RabatPr,PorezPrDobavljaca,MPCDobavljaca,ZavisniTrosak,ZadnjaNabavnaCena,MarzaPr,MarzaIznos,VeleprodajnaCena,Porez,MaloprodajnaCena,Jemstvo,Popust) ";
                    // Starts at 1 because row 0 is the sheet's header row under HDR=No; a sheet
                    // with only a header adds no inserts.
                    for (int i = 1; i < tb.Rows.Count; i++)
                    {
                        DataRow red = tb.Rows[i];

                        // Each row gets a new Id from GenerateProductId. Text cells are quoted
                        // through EscapeSqlText, and numeric cells go through ToDecimalOrZero and
                        // en-US formatting, so 12,5 read as a decimal is written as 12.5.
                        // StandardnaKolicina, PorezPrDobavljaca, Jemstvo and Popust are always
                        // written as 0.
                        string sqlQuery2 =
                            $"VALUES ('"+_app.Product.GenerateProductId().ToString()+"', " +
                            $"'{EscapeSqlText(red[idxS])}', "+
                            $"'{EscapeSqlText(red[idxB])}',"+
                            $"'{EscapeSqlText(red[idxN])}', "+
                            $"'{EscapeSqlText(red[idxO])}',"+
                            $"'{EscapeSqlText(red[idxK])}',"+
                            $"'{0}'," + /*StndKol*/
                            $"'{EscapeSqlText(red[idxJ])}'," +
                            $"'{EscapeSqlText(red[idxD])}'," +
                            $"'{ToDecimalOrZero(red[idxVPCD]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxRabPr]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}', "+
                            $"'{0}',"+ //Porez na dobavljaca je prosledjen u Porez kolonu(uvek)
                            $"'{ToDecimalOrZero(red[idxMCPD]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxZav]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxZNC]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxMarPr]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxMarIzn]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxVP]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}'," +
                            $"'{ToDecimalOrZero(red[idxPor]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}', " +
                            $"'{ToDecimalOrZero(red[idxMP]).ToString(CultureInfo.CreateSpecificCulture("en-US"))}', " +
                            $"'{0}', " + //Jemstvo
                            $"'{0}');"; //Popust

                        // Every row repeats the full INSERT column list before its VALUES, so a
                        // header plus two data rows gives two complete INSERT statements.
                        sqlProductQuery += Environment.NewLine + sqlQuery1 + Environment.NewLine + sqlQuery2 + Environment.NewLine;
                    }
                    // Closes the transaction opened at the top of the script.
                    sqlProductQuery += Environment.NewLine + "COMMIT;";
                }
                dbConnection.Close();
            }
        }

        /// <summary>
        /// Chose toolbar handler; it shares ChoseProduct with double-click outside the item form.
        /// </summary>
        private void Chose_Click(object sender, RoutedEventArgs e)
        {
            ProductViewModel selected = dgProducts.SelectedItem as ProductViewModel;
            ChoseProduct(selected);
        }

        /// <summary>
        /// Opens ProductDetails with a new, empty ProductViewModel as its entity, in the same way
        /// ChoseProduct opens an existing product.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade()
            {
                Id = BladeEnums.ProductName.ProductDetails.ToString(),
                Header = "Proizvodi",
                MinWidth = 620,
            };
            ProductViewModel productViewModel = new ProductViewModel();
            blade.Entity = productViewModel;
            ProductDetails productDetails = new ProductDetails();
            blade.Content = productDetails;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Setup is deferred to Loaded so the blade and its parent exist when InitBlade looks them
        /// up.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        /// <summary>
        /// Keeps the outer scroll viewer at its bottom whenever the grid is resized.
        /// </summary>
        private void dgProduct_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            scrollBar.ScrollToBottom();
        }

        /// <summary>
        /// Filters as the user types, by case-insensitive substring match on Naziv,
        /// OznakaProizvoda, category value or Sifra.
        /// </summary>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Null fields count as empty strings, and an empty search box matches every product
            // because Contains("") is true.
            List<ProductViewModel> productViewModels = _products.Where(x => (x.Naziv ?? "").ToLower().Contains(txtSearch.Text.ToLower()) || (x.OznakaProizvoda ?? "").ToLower().Contains(txtSearch.Text.ToLower()) || (x.Kategorija?.Value ?? "").ToLower().Contains(txtSearch.Text.ToLower()) || (x.Sifra ?? "").ToLower().Contains(txtSearch.Text.ToLower())).Select(x => x).ToList();
            // Nulling first forces the grid to rebind to the new filtered list.
            dgProducts.ItemsSource = null;
            dgProducts.ItemsSource = productViewModels;
        }

        /// <summary>
        /// Double-click either copies the product into the parent item form or opens its details,
        /// depending on the parent blade.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ProductViewModel selected = dgProducts.SelectedItem as ProductViewModel;
            // Any parent other than the Bottom blade goes down the copy path, but fields are only
            // filled when the parent's content is an Item and a row is selected.
            if (_currentBlade.ParentBlade.Id != BladeEnums.BladeNames.Bottom.ToString())
            {
                // The as cast gives null when the parent holds some other control, so nothing is
                // copied in that case.
                Stavka.Item itemControl = _currentBlade.ParentBlade.Content as Stavka.Item;
                if (itemControl != null && selected != null)
                {
                    itemControl.txtOpis.Text = selected.Naziv;
                    itemControl.txtSifra.Text = selected.Sifra;
                    // Rabat and price are rounded to 2 decimals before display, e.g. 12.345
                    // becomes 12.34 under Math.Round's default banker's rounding.
                    itemControl.txtRabata.Text = Math.Round(selected.RabatPr, 2).ToString();
                    itemControl.txtJedCena.Text = Math.Round(selected.VeleprodajnaCena, 2).ToString();
                    itemControl.cmbPDV.SelectedValue = selected.Porez.ToString();
                    // The unit of measure comes from the grandparent invoice: an advance invoice
                    // (AvansniRacun) always gets the fixed code "H87", any other type uses the
                    // product's JedinicaMere.
                    if ((_currentBlade.ParentBlade.ParentBlade.Entity as InvoiceViewModel).DokTip == InvoiceType_F.AvansniRacun.ToString())
                        itemControl.cmbJedinicaMere.SelectedValue = "H87";
                    else
                        itemControl.cmbJedinicaMere.SelectedValue = selected.JedinicaMere.ToString();
                    // Closes this list's blade once the item form is filled.
                    _manager.RemovePinnedWindow(_currentBlade);
                }

            }
            else
            {
                // Under the Bottom blade, double-click acts like the Chose button and opens the
                // product details.
                ChoseProduct(selected);
            }
        }

        /// <summary>
        /// Enables the Chose button only while a row is selected.
        /// </summary>
        private void dgProducts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Looks the button up by name among the rendered toolbar buttons; outside selection
            // mode there is none, so nothing changes.
            Button btnChose = ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "Chose");

            if (dgProducts.SelectedItem != null)
            {
                if (btnChose != null)
                {
                    btnChose.IsEnabled = true;
                }
            }
            else
            {
                if (btnChose != null)
                {
                    btnChose.IsEnabled = false;
                }
            }
        }
    }
}
