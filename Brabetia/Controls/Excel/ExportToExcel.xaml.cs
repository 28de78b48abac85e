/*
 * Lets the user export rows returned by a SQL query to an .xlsx file chosen in a save dialog. When
 * the control loads, InitBlade finds the current blade, adds an export toolbar button wired to
 * OnExportButtonClick, and prefills txtPogled with a product query if the parent blade is the
 * product list. On click, the text in txtPogled is run through ExcelReporting.ExecuteSql only for
 * that same parent blade, and otherwise data stays an empty list. The rows become a DataTable,
 * which is loaded with headers into one worksheet and saved only if the save dialog returns OK.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.UI.Core;
using OfficeOpenXml;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace Brabetia.Controls.Excel
{
    /// <summary>
    /// Interaction logic for ExportToExcel.xaml
    /// </summary>
    public partial class ExportToExcel : BaseUserControl
    {
        /// <summary>
        /// Set in InitBlade. Both OnExportButtonClick and Screensetup read its ParentBlade, so they
        /// depend on the Loaded handler having run first.
        /// </summary>
        private Blade _currentBlade;

        public ExportToExcel()
        {
            InitializeComponent();
        }

        #region Methods

        void OnGridExcelSettingsLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        void OnExportButtonClick(object sender, RoutedEventArgs e)
        {
            string query = txtPogled.Text;

            List<ExpandoObject> data = new List<ExpandoObject>();

            if (_currentBlade.ParentBlade.Id == BladeEnums.ProductName.ProductList.ToString())
            {
                data = _app.ExcelReporting.ExecuteSql(query);
            }

            using ExcelPackage excel = new ExcelPackage();

            var workSheet = excel.Workbook.Worksheets.Add("Artikli");

            DataTable tbl = data.ToDataTable();

            // A null table is treated as nothing to export, so the message is shown and the save
            // dialog never opens.
            if (tbl == null)
            {
                System.Windows.MessageBox.Show("Ne postoje Artikli za izvoz!");
                return;
            }

            // Passing true writes the column names into row 1, so the data rows start at row 2.
            workSheet.Cells[1, 1].LoadFromDataTable(tbl, true);

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Sačuvaj Excel izveštaj";
            dialog.Filter = "Excel datoteke|*.xlsx|Sve datoteke|*.*";
            dialog.FileName = "Artikli.xlsx";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileInfo excelFile = new FileInfo(dialog.FileName);

                excel.SaveAs(excelFile);
            }
        }

        void Screensetup()
        {
            if (_currentBlade.ParentBlade.Id == BladeEnums.ProductName.ProductList.ToString())
            {
                string query = "select p.Id, p.Sifra, p.KategorijaID, c.Value as Kategorija, p.BarKod, p.Naziv,p.OznakaProizvoda,p.StandardnaKolicina,p.JedinicaMere, p.DobavljacID, p.VPCDobavljaca, p.RabatPr,p.PorezPrDobavljaca,p.MPCDobavljaca,p.ZavisniTrosak,p.ZadnjaNabavnaCena,p.MarzaPr,p.MarzaIznos,p.VeleprodajnaCena,p.Porez, p.MaloprodajnaCena, p.Popust, ps.Name as partner from Product as p" +
                    $" left join category as c on c.Id = p.KategorijaID" +
                    $" left JOIN Partners as ps" +
                    $" on ps.Id = p.DobavljacID";

                txtPogled.Text = query;
            }
        }

        private void InitBlade()
        {
            // This has to run before ToolbarSetup and Screensetup, because both of them use
            // _currentBlade.
            _currentBlade = CurrentBlade(BladeEnums.ExportToExcellName.ExportToExcell.ToString());

            ToolbarSetup();
            Screensetup();
        }

        private void ToolbarSetup()
        {
            ToolbarButton button = new ToolbarButton { Name = "Izvezi", Title = "Izvezi", Icon = ResourcesUI.ExportIcon };
            button.Click += OnExportButtonClick;
            _currentBlade.ToolbarCommands.Add(button);

            ToolbarCommands.CreateButtons(BladeEnums.ExportToExcellName.ExportToExcell.ToString());
        }
        #endregion
    }
}
