namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Povtarajuća grupa elemenata u formi stavke fakture
    /// </summary>
    public class Stavka : IStavka
    {
        public string StavkaId { get; set; }
        public string SifraArtikla { get; set; } // id artikla
        public string Opis { get; set; } // naziv artikla
        /// <summary>
        /// Unit
        /// </summary>
        public string JedinicaMere { get; set; }
        public decimal Kolicina { get; set; }
        /// <summary>
        /// Unit Price
        /// </summary>
        public decimal JedinicnaCena { get; set; }
        /// <summary>
        /// Unit Price * Quantity
        /// </summary>
        public decimal BrutoCena { get; set; } // total result
        /// <summary>
        /// RabatProcenat and RabatIznos are both stored, and neither is derived from the other
        /// here.
        /// </summary>
        public decimal RabatProcenat { get; set; }
        public decimal RabatIznos { get; set; }
        public decimal PoreskaOsnovica { get; set; }
        public decimal PoreskaStopa { get; set; }
        public decimal IznosPdv { get; set; }
        public decimal Ukupno { get; set; }
        public string InternaSifraArtikla { get; set; }
        /// <summary>
        /// JedinicaMereTitle and TaxCategory exist only on this class, not on IStavka, so code
        /// holding an IStavka cannot reach them.
        /// </summary>
        public string JedinicaMereTitle { get; set; }
        public string TaxCategory { get; set; }

    }
}
