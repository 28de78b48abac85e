namespace DigitalnaFaktura.Transport
{
    using System.Collections.Generic;

    /// <summary>
    /// Specifikacija za svaku različitu stopu PDV-a
    /// </summary>
    public class PdvSpecifikacija : IPdvSpecifikacija
    {
        /// <summary>
        /// The totals below are strings, not decimals, and nothing recomputes them from the rows.
        /// Whoever fills them must keep them in step with PdvSpecifikacijaStavke.
        /// </summary>
        public PdvSpecifikacija()
        {
            // Starts as an empty list so callers can add rows directly. Assigning null through the
            // setter is still allowed.
            this.PdvSpecifikacijaStavke = new List<PdvSpecifikacijaStavka>();
        }

        /// <summary>
        /// The class summary calls for one row per tax rate, but nothing here rejects two rows with
        /// the same PoreskaStopa.
        /// </summary>
        public ICollection<PdvSpecifikacijaStavka> PdvSpecifikacijaStavke { get; set; }

        /// <summary>
        /// Osnovica svih stavki računa obračunatih po istoj stopi PDV-a
        /// </summary>
        public string PdvOsnovicaUkupno { get; set; }

        /// <summary>
        /// Ukupna vrednost PDV-a, za sve stavke računa, obračunat po istoj stopi PDV-a. 
        /// </summary>
        public string PdvUkupno { get; set; }

        /// <summary>
        /// Ukupna vrednost osnovice sa pripadajućim PDV-om za stavke računa obračunate po istoj stopi PDV-a 
        /// </summary>
        public string Ukupno { get; set; }
    }

    /// <summary>
    /// Vrednosti PDV za pojedinačnu stopu PDV-a
    /// </summary>
    public class PdvSpecifikacijaStavka : IPdvSpecifikacijaStavka
    {
        /// <summary>
        /// Primenjena stopa PDV-a u procentima. Primenjuje se „10.00“ umesto „10%“ ili „0.10“
        /// </summary>
        public decimal PoreskaStopa { get; set; }

        /// <summary>
        /// Vrednost osnovice za stavke računa obračunate po istoj stopi PDV-a
        /// </summary>
        public decimal PoreskaOsnovica { get; set; }

        /// <summary>
        /// Vrednost PDV-a za stavke računa obračunate po istoj stopi PDV-a
        /// </summary>
        public decimal PdvNaOsnovicu { get; set; }

        /// <summary>
        /// Vrednost osnovice sa pripadajućim PDV-om za stavke računa obračunate po istoj stopi PDV-a
        /// </summary>
        public string StavkaUkupno { get; set; }
    }
}
