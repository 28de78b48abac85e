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
        public string Kolicina { get; set; }
        /// <summary>
        /// Unit Price
        /// </summary>
        public string JedinicnaCena { get; set; }
        /// <summary>
        /// Unit Price * Quantity
        /// </summary>
        public string BrutoCena { get; set; } // total result
        public string RabatProcenat { get; set; }
        public string RabatIznos { get; set; }
        public string PoreskaOsnovica { get; set; }
        public string PoreskaStopa { get; set; }
        public string IznosPdv { get; set; }
        public string Ukupno { get; set; }
        public string InternaSifraArtikla { get; set; }

    }
}
