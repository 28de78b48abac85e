/*
 * Checks that each invoice type keeps its own list and its own number prefix. The first test saves
 * invoices of four types that share a random suffix. It also turns an advance invoice into UBL and
 * reads it back as an imported invoice. It then lists each type through the invoice search,
 * comparing only numbers that end in the suffix, so rows saved by other tests do not count. The
 * second test sets the global number prefix, reads and advances a year counter, and puts the
 * prefix back in a finally block.
 */
using System;
using System.Linq;
using Brabetia.Business.Contracts;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.SqlLite.Extensions;
using Xunit;

namespace Brabetia.Tests
{
    /// <summary>One set of invoice types: MyMenu's HelpEntity is the invoice list's filter, the Tip the invoice screen stores and the numbering type.</summary>
    public class InvoiceTypeTests
    {
        readonly IApp app = TestSetup.App;

        // InvoiceList.LoadDataGrid with the HelpEntity that MyMenu gives the list
        string[] List(InvoiceType_F menu, string n) => app.Invoice.GetInvoiceBySearch(new InvoiceSearchViewModel { InvoiceType = menu.ToString(), PartnerId = "%",
                DatumIzdavanjaOd = DateTime.Today.AddDays(-15).ToShortUniversalDateTime(), DatumIzdavanjaDo = DateTime.Today.AddDays(1).ToShortUniversalDateTime() })
            .Select(i => i.BrojRacuna).Where(b => b.EndsWith(n)).Order(StringComparer.Ordinal).ToArray();

        [Fact]
        public void EachListShowsTheInvoicesOfItsType()
        {
            // The first six hex characters of a new GUID form the suffix that marks this run's
            // invoices.
            string n = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Invoice.FillGRID stores Tip = _invoiceType and DokTip = _invoiceType
            foreach (var type in new[] { InvoiceType_F.Racun, InvoiceType_F.Preracun, InvoiceType_F.AvansniRacun, InvoiceType_F.UlazniRacun })
                TestSetup.SaveInvoice(type.ToString(), type + n);
            // The X prefix sorts this second advance invoice after "AvansniRacun" in its list.
            var avans = TestSetup.SaveInvoice(InvoiceType_F.AvansniRacun.ToString(), "X" + n);
            // DokTip is set before conversion, so the UBL type code comes out as 386, the UNCL1001
            // prepayment invoice code.
            avans.DokTip = InvoiceType_F.AvansniRacun.ToString();
            Assert.Equal("386", (string)app.Invoice.ToTransportRacun(avans, app.Settings.GetFirmDetails(), avans.Kupac).ToUblInvoice21().InvoiceTypeCode);

            // ApiInvoiceList.ImportInvoiceToDb: the SEF document read by the UBL reader
            var imported = app.Invoice.ToTransportRacun(avans, app.Settings.GetFirmDetails(), avans.Kupac).ToUblInvoice21().FromUblInvoiceTypeTypeToViewModel();
            // The read-back copy gets a fresh Id and a UR- number, so it is stored as a new row.
            // The assertion below expects it in the UlazniRacun list, not the advance list.
            imported.Id = app.Invoice.GenereteID().ToString("N");
            // The supplier is taken from the saved advance invoice.
            imported.Dobavljac.Id = avans.Dobavljac.Id;
            imported.BrojRacuna = "UR-" + n;
            app.Invoice.AddToInvoice(imported);

            Assert.Equal(new[] { "Racun" + n }, List(InvoiceType_F.Racun, n));
            Assert.Equal(new[] { "Preracun" + n }, List(InvoiceType_F.Preracun, n));
            Assert.Equal(new[] { "AvansniRacun" + n, "X" + n }, List(InvoiceType_F.AvansniRacun, n));
            Assert.Equal(new[] { "UR-" + n, "UlazniRacun" + n }, List(InvoiceType_F.UlazniRacun, n));
        }

        [Fact]
        public void EachTypeGetsItsNumberPrefix()
        {
            string year = "-" + DateTime.Now.Year;
            // The configured prefix F- applies to types that have no prefix of their own.
            app.Settings.UpdateSettingsValue("PrefiksBroja", "F-");
            try
            {
                // Invoice.FillGRID on a new counter and after a save
                Assert.Equal("F-001" + year, app.Settings.GetNumberJsonYear("TipTestJsonYear"));
                // With AvansniRacun the number takes AV- instead of F-. Both reads come before the
                // save, so both show 001.
                Assert.Equal("AV-001" + year, app.Settings.GetNumberJsonYear("TipTestJsonYear", Enum.Parse<InvoiceType_F>(InvoiceType_F.AvansniRacun.ToString())));
                // Saving advances the shared counter, so both types read 002 afterwards.
                // RacunAutomatskiIzracunPDV still takes F-.
                app.Settings.SaveNumberJsonYear("TipTestJsonYear");
                Assert.Equal("F-002" + year, app.Settings.GetNumberJsonYear("TipTestJsonYear", InvoiceType_F.RacunAutomatskiIzracunPDV));
                Assert.Equal("AV-002" + year, app.Settings.GetNumberJsonYear("TipTestJsonYear", InvoiceType_F.AvansniRacun));
                // The pre-invoice number has its own form: PR, the year, then a slash.
                Assert.StartsWith("PR" + DateTime.Now.Year + "/", app.Settings.GetPreInvoiceNumberJson());
            }
            finally
            {
                // Resets the prefix even if an assertion failed, so other tests get numbers
                // without F-.
                app.Settings.UpdateSettingsValue("PrefiksBroja", "");
            }
        }
    }
}
