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
            var retVal = new AvansniRacun
            {
                BrojRacuna = invoice.BrojRacuna,
                Datum = invoice.DatumIzdavanja.Value
            };
            var S20 = invoice.Stavke.FirstOrDefault(a => a.TaxCategory == "S" && a.PoreskaStopa == 20);
            retVal.S20 = S20 != null ? S20.PoreskaOsnovica : 0;
            retVal.PdvS20Iznos = S20 != null ? S20.IznosPdv : 0;
            var S10 = invoice.Stavke.FirstOrDefault(a => a.TaxCategory == "S" && a.PoreskaStopa == 10);
            retVal.S10 = S10 != null ? S10.PoreskaOsnovica : 0;
            retVal.PdvS10Iznos = S10 != null ? S10.IznosPdv : 0;
            var AE = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "AE".ToLower());
            retVal.AEIznos = AE != null ? AE.PoreskaOsnovica : 0;
            var O = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "O".ToLower());
            retVal.OIznos = O != null ? O.PoreskaOsnovica : 0;
            var E = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "E".ToLower());
            retVal.EIznos = E != null ? E.PoreskaOsnovica : 0;
            var R = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "R".ToLower());
            retVal.RIznos = R != null ? R.PoreskaOsnovica : 0;
            var Z = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "Z".ToLower());
            retVal.ZIznos = Z != null ? Z.PoreskaOsnovica : 0;
            var SS = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "SS".ToLower());
            retVal.SSIznos = SS != null ? SS.PoreskaOsnovica : 0;
            var OE = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "OE".ToLower());
            retVal.OEIznos = OE != null ? OE.PoreskaOsnovica : 0;
            var N = invoice.Stavke.FirstOrDefault(a => a.TaxCategory.ToLower() == "N".ToLower());
            retVal.NIznos = N != null ? N.PoreskaOsnovica : 0;
            return retVal;
        }
    }
}
