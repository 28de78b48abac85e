namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Poreska kategorija računa sa osnovom izuzeća
    /// </summary>
    public class PdvKategorija
    {
        public string TaxCategory { get; set; }
        /// <summary>
        /// All four fields are free strings. Nothing here checks that the exemption fields match
        /// TaxCategory.
        /// </summary>
        public string SifraOsnova { get; set; }
        public string BrojOdluke { get; set; }
        public string IzuzeceText { get; set; }
    }
}
