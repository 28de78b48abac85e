/*
 * Builds an AvansniRacun summary from an InvoiceViewModel. It copies the invoice number and issue
 * date, then totals the line items' PoreskaOsnovica per tax category, and for the two standard
 * rates it also totals IznosPdv. Each category filters the whole Stavke list separately, so an
 * item whose category matches none of these adds to no total.
 */
using Brabetia.Business.ViewModel;
using System;
using System.Linq;

namespace Brabetia.Business.Repo.Extensions
{
    public static class AvansniRacunExtensions
    {
        /// <summary>
        /// Ova ekstenzija se prikazuje invoiceView i vraca novi AvansniRacun.
        /// Ne koristimo automapper za cuvanje memorije jer veoma velika mogucnost konflikta, i onemogucava ostale potrebe ovde.
        /// </summary>
        /// <param name="invoice"></param>
        /// <returns>AvansniRacun</returns>
        public static AvansniRacun ToAvansniRacunuAttacment(this InvoiceViewModel invoice)
        {
            // DatumIzdavanja is read through .Value, so an invoice without an issue date makes
            // this throw before any totals are computed.
            var retVal = new AvansniRacun
            {
                BrojRacuna = invoice.BrojRacuna,
                Datum = invoice.DatumIzdavanja.Value
            };
            // Standard-rate items are split by exact rate. Example: "S" items with bases 100 and
            // 50 at rate 20 give S20 = 150. An "S" item at any other rate, or marked lowercase
            // "s", lands in neither S20 nor S10.
            var S20 = invoice.Stavke.Where(a => a.TaxCategory == "S" && a.PoreskaStopa == 20).ToList();
            retVal.S20 = S20.Sum(a => a.PoreskaOsnovica);
            retVal.PdvS20Iznos = S20.Sum(a => a.IznosPdv);
            var S10 = invoice.Stavke.Where(a => a.TaxCategory == "S" && a.PoreskaStopa == 10).ToList();
            retVal.S10 = S10.Sum(a => a.PoreskaOsnovica);
            retVal.PdvS10Iznos = S10.Sum(a => a.IznosPdv);
            // The remaining categories compare through ToLower, so "ae" matches too, and only the
            // base is summed for them. An item with a null TaxCategory throws here.
            var AE = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "AE".ToLower()).ToList();
            retVal.AEIznos = AE.Sum(a => a.PoreskaOsnovica);
            var O = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "O".ToLower()).ToList();
            retVal.OIznos = O.Sum(a => a.PoreskaOsnovica);
            var E = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "E".ToLower()).ToList();
            retVal.EIznos = E.Sum(a => a.PoreskaOsnovica);
            var R = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "R".ToLower()).ToList();
            retVal.RIznos = R.Sum(a => a.PoreskaOsnovica);
            var Z = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "Z".ToLower()).ToList();
            retVal.ZIznos = Z.Sum(a => a.PoreskaOsnovica);
            var SS = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "SS".ToLower()).ToList();
            retVal.SSIznos = SS.Sum(a => a.PoreskaOsnovica);
            var OE = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "OE".ToLower()).ToList();
            retVal.OEIznos = OE.Sum(a => a.PoreskaOsnovica);
            var N = invoice.Stavke.Where(a => a.TaxCategory.ToLower() == "N".ToLower()).ToList();
            retVal.NIznos = N.Sum(a => a.PoreskaOsnovica);
            return retVal;
        }
    }
}
