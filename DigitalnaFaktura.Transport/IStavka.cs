/*
 * Contract for one invoice line: article identity, quantity, pricing, discount, tax base, VAT and
 * line total.
 */
namespace DigitalnaFaktura.Transport
{
    public interface IStavka
    {
        string StavkaId { get; set; }
        string SifraArtikla { get; set; } // id artikla
        string Opis { get; set; } // naziv artikla
        string JedinicaMere { get; set; } // Unit
        decimal Kolicina { get; set; }
        decimal JedinicnaCena { get; set; } // Unit Price
        /// <summary>
        /// This is a plain settable value, and nothing here computes it from Kolicina and
        /// JedinicnaCena.
        /// </summary>
        decimal BrutoCena { get; set; } // Unit Price * Quantity
        decimal RabatProcenat { get; set; }
        decimal RabatIznos { get; set; }
        decimal PoreskaOsnovica { get; set; }
        decimal PoreskaStopa { get; set; }
        decimal IznosPdv { get; set; }
        /// <summary>
        /// The line total is also only stored, never derived from the base and the VAT.
        /// </summary>
        decimal Ukupno { get; set; }
        string InternaSifraArtikla { get; set; }
    }
}
