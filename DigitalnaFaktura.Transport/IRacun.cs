/*
 * Invoice header contract, holding the issuer, the buyer, the line items, the totals and the VAT
 * breakdown.
 */
namespace DigitalnaFaktura.Transport
{
    using System.Collections.Generic;

    /// <summary>
    /// Grupa elemenata u formi zaglavlja fakture
    /// </summary>
    public interface IRacun
    {
        string BrojRacuna { get; set; }
        string MestoIzdavanja { get; set; }
        string DatumIzdavanja { get; set; }
        string DatumPrometa { get; set; }
        string Valuta { get; set; }
        string UsloviPlacanja { get; set; }
        /// <summary>
        /// These members return concrete classes, so implementations are tied to Obveznik, Kupac,
        /// Stavka and PdvSpecifikacija.
        /// </summary>
        Obveznik IzdavalacRacuna { get; set; }
        Kupac Kupac { get; set; }
        ICollection<Stavka> Stavka { get; set; }
        /// <summary>
        /// The total is held as a string, while line amounts on Stavka are decimals.
        /// </summary>
        string UkupanIznos { get; set; }
        string Napomena { get; set; }
        PdvSpecifikacija PdvSpecifikacija { get; set; }
        string PdfImage { get; set; }
    }
}
