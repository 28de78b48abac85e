/*
 * Replays against TestSetup.App what two screen handlers do, the Excel export of products and the
 * import of invoices from a zip archive, and checks what is written or stored. The export test
 * runs the products query joined to categories and partners, loads it into an EPPlus sheet, saves
 * the workbook to memory and reopens it to read header and cell texts. The import test writes two
 * UBL invoice files into an in-memory zip with the app's own XML conversion. It then reads each
 * entry back, adds the buyer by PIB only when new, numbers the invoice from the InvoiceJson
 * counter and saves it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.ViewModel;
using OfficeOpenXml;
using Xunit;

namespace Brabetia.Tests
{
    public class ExcelZipTests
    {
        // ExportToExcel.Screensetup
        const string ProductsSql = "select p.Id, p.Sifra, p.KategorijaID, c.Value as Kategorija, p.BarKod, p.Naziv,p.OznakaProizvoda,p.StandardnaKolicina,p.JedinicaMere, p.DobavljacID, p.VPCDobavljaca, p.RabatPr,p.PorezPrDobavljaca,p.MPCDobavljaca,p.ZavisniTrosak,p.ZadnjaNabavnaCena,p.MarzaPr,p.MarzaIznos,p.VeleprodajnaCena,p.Porez, p.MaloprodajnaCena, p.Popust, ps.Name as partner from Product as p" +
            " left join category as c on c.Id = p.KategorijaID left JOIN Partners as ps on ps.Id = p.DobavljacID";

        /// <summary>
        /// The query returns 23 columns, and its left joins keep a product that has no category or
        /// supplier; the joined columns of such a product come out as empty cells.
        /// </summary>
        [Fact]
        public void ProductsAreExportedToExcelEachValueInItsColumn()
        {
            var app = TestSetup.App;
            var kategorija = new CategoryViewModel { Id = app.Category.GenereteID().ToString(), Value = "Kancelarija" };
            app.Category.AddToCategoryTable(kategorija);
            // The first product has a category, and the second has none but has a bar code, so the
            // two rows cover both sides of the category join.
            app.Product.AddToProductTable(new ProductViewModel { Id = "XLS-1", Sifra = "S1", Naziv = "Papir A4", KategorijaID = kategorija.Id, MaloprodajnaCena = 120 });
            app.Product.AddToProductTable(new ProductViewModel { Id = "XLS-2", Sifra = "S2", Naziv = "Toner", BarKod = "8600001", MaloprodajnaCena = 4500 });

            // ExportToExcel.OnExportButtonClick
            var excel = new ExcelPackage();
            // With the header flag, LoadFromDataTable puts column names in row 1 and data from row
            // 2; the Id filter and order put XLS-1 in row 2 and XLS-2 in row 3.
            excel.Workbook.Worksheets.Add("Artikli").Cells[1, 1].LoadFromDataTable(app.ExcelReporting.ExecuteSql(ProductsSql + " where p.Id like 'XLS-%' order by p.Id").ToDataTable(), true);
            var file = new MemoryStream();
            excel.SaveAs(file);

            var sheet = new ExcelPackage(file).Workbook.Worksheets["Artikli"];
            // Reads all 23 header cells; Skip(20) leaves the last three, columns 21 to 23.
            var header = Enumerable.Range(1, 23).Select(c => sheet.Cells[1, c].Text).ToList();
            Assert.Equal(new[] { "Id", "Sifra", "KategorijaID", "Kategorija", "BarKod", "Naziv" }, header.Take(6));
            Assert.Equal(new[] { "MaloprodajnaCena", "Popust", "partner" }, header.Skip(20));
            // Finds a column by its header name; IndexOf is zero-based and EPPlus cells start at
            // 1, hence the + 1.
            string Cell(int row, string column) => sheet.Cells[row, header.IndexOf(column) + 1].Text;
            Assert.Equal(("XLS-1", "Kancelarija", "Papir A4", "120"), (Cell(2, "Id"), Cell(2, "Kategorija"), Cell(2, "Naziv"), Cell(2, "MaloprodajnaCena")));
            // A cell with no value has empty Text, which is what the unmatched category and
            // supplier joins give for XLS-2.
            Assert.Equal(("XLS-2", "", "8600001", "Toner", "4500", ""), (Cell(3, "Id"), Cell(3, "Kategorija"), Cell(3, "BarKod"), Cell(3, "Naziv"), Cell(3, "MaloprodajnaCena"), Cell(3, "partner")));
        }

        [Fact]
        public void InvoicesFromZipAreSavedWithTheirItemsAndOneNewPartner()
        {
            var app = TestSetup.App;
            // A fresh nine-digit PIB, from 100000000 to 999999998, so the partner looked up by PIB
            // below is the one this test creates.
            string pib = new Random().Next(100000000, 999999999).ToString();
            var zip = new MemoryStream();
            // leaveOpen true keeps the memory stream open after the archive is disposed, which is
            // when the archive is written out, so the stream can be read again below.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                foreach (var broj in new[] { "Z-1", "Z-2" })
                {
                    // Each file gets its own buyer object with the same PIB and no id; the import
                    // must end with one partner for both.
                    var kupac = new PartnerViewModel { Name = "Uvoz d.o.o.", PIB = pib, Place = "Niš" };
                    var racun = new InvoiceViewModel { BrojRacuna = broj, DatumIzdavanja = DateTime.Today, DatumPrometa = DateTime.Today, Valuta = DateTime.Today, Kupac = kupac,
                                                       Stavke = { TestSetup.Item("1", "Stolica " + broj, 2, 1000, 20, "S"), TestSetup.Item("2", "Sto " + broj, 1, 5000, 20, "S") } };
                    using (var writer = new StreamWriter(archive.CreateEntry(broj + ".xml").Open()))
                        writer.Write(app.Invoice.ConvertInvoiceObjectToXML(app.Invoice.ToTransportRacun(racun, app.Settings.GetFirmDetails(), kupac)).OuterXml);
                }

            // ZipInvoice.OnGetInvoicesButtonClick
            var ids = new List<string>();
            using (var archive = new ZipArchive(zip))
                foreach (var entry in archive.Entries)
                {
                    var xml = new XmlDocument();
                    // Drops a leading byte-order mark should the text carry one, since LoadXml
                    // does not accept it before the root element.
                    xml.LoadXml(new StreamReader(entry.Open()).ReadToEnd().TrimStart('\uFEFF'));
                    var invoice = app.Invoice.XmlToInvoiceViewModel(xml);
                    // The first entry adds the buyer and the second finds it by PIB, so one
                    // partner row results.
                    if (!app.Partner.CheckPibExist(invoice.Kupac.PIB))
                        app.Partner.AddToPartnerTable(invoice.Kupac);
                    // The stored partner, with its id, is set as Dobavljac; the check below
                    // expects that id back as Kupac.
                    invoice.Dobavljac = app.Partner.GetPartnerByPib(invoice.Kupac.PIB);
                    invoice.MestoIzdavanja = invoice.Kupac.Place;
                    // The number is read before SaveNumberJson moves the counter on, so each
                    // invoice gets the next number and the two differ.
                    invoice.BrojRacuna = app.Settings.GetNumberJson("InvoiceJson");
                    invoice.Id = app.Invoice.GenereteID().ToString("N");
                    // Every imported invoice is stored as a plain invoice, whatever the file said.
                    invoice.Tip = InvoiceType_F.Racun.ToString();
                    app.Settings.SaveNumberJson("InvoiceJson");
                    app.Invoice.AddToInvoice(invoice);
                    ids.Add(invoice.Id);
                }

            var partner = app.Partner.GetPartnerList().Single(p => p.PIB == pib);
            Assert.Equal("Uvoz d.o.o.", partner.Name);
            var saved = ids.Select(app.Invoice.GetInvoiceById).ToList();
            // Every saved invoice must point at the one partner, carry the buyer's place as where
            // it was issued, and total 8400.
            Assert.All(saved, i => Assert.Equal((partner.Id, "Niš", 8400m), (i.Kupac.Id, i.MestoIzdavanja, i.UkupanIznos)));
            Assert.NotEqual(saved[0].BrojRacuna, saved[1].BrojRacuna);
            // Items are ordered by RedniBroj within each invoice, so the list follows file order,
            // then item order.
            var stavke = saved.SelectMany(i => i.Stavke.OrderBy(s => s.RedniBroj)).ToList();
            Assert.Equal(new[] { "Stolica Z-1", "Sto Z-1", "Stolica Z-2", "Sto Z-2" }, stavke.Select(s => s.Opis));
            Assert.Equal(new[] { "1", "2", "1", "2" }, stavke.Select(s => s.RedniBroj));
            // Four distinct item ids: items from the two files must not share an id even though
            // their numbers repeat.
            Assert.Equal(4, stavke.Select(s => s.Id).Distinct().Count());
        }
    }
}
