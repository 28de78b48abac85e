/*
 * Holds the amounts of one AvansniRacun entry and derives three totals from them on every read.
 * Only PdvS20Iznos and PdvS10Iznos count toward UkupnoPDV; every other amount counts toward
 * UkupnoBezPDV.
 */
using System;

namespace Brabetia.Business.ViewModel
{
    public class AvansniRacun
    {
        public string InvoiceId { get; set; }
        public string BrojRacuna { get; set; }
        public decimal S20 { get; set; }
        public decimal PdvS20Iznos { get; set; }
        public decimal S10 { get; set; }
        public decimal PdvS10Iznos { get; set; }
        public decimal AEIznos { get; set; }
        public decimal OIznos { get; set; }
        public decimal EIznos { get; set; }
        public decimal RIznos { get; set; }
        public decimal ZIznos { get; set; }
        public decimal SSIznos { get; set; }
        public decimal OEIznos { get; set; }
        public decimal NIznos { get; set; }
        /// <summary>
        /// Always equals UkupnoBezPDV plus UkupnoPDV. For example, S20 100, PdvS20Iznos 20, S10 50
        /// and PdvS10Iznos 5 give 150 + 25 = 175. A new amount field must be added to both sums to
        /// keep that equality.
        /// </summary>
        public decimal Ukupno => S20 + PdvS20Iznos + S10 + PdvS10Iznos + AEIznos + OIznos + EIznos + RIznos + ZIznos +
                                 SSIznos + OEIznos + NIznos;

        public decimal UkupnoBezPDV => S20 + S10 + AEIznos + OIznos + EIznos + RIznos + ZIznos + SSIznos + OEIznos +
                                       NIznos;

        public decimal UkupnoPDV => PdvS20Iznos + PdvS10Iznos;
        public DateTime Datum { get; set; }
    }
}
