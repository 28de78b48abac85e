/*
 * Plain data class for a line record: string codes and text, decimal amounts, one int rate and
 * IdInvoice. No value is computed or checked here, so the amounts agree only if the caller sets
 * them consistently.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    public class Item
    {
        public string Id { get; set; }

        public string RedniBroj { get; set; }

        public string SifraArtikla { get; set; }

        public string Opis { get; set; }

        public string JedinicaMere { get; set; }

        public decimal Kolicina { get; set; }

        public decimal JedinicnaCena { get; set; }

        public decimal BrutoCena { get; set; }

        public decimal RabatProcenat { get; set; }

        public decimal RabatIznos { get; set; }

        public decimal PoreskaOsnovica { get; set; }

        /// <summary>
        /// An int, so unlike the decimal amounts it cannot hold a fractional rate.
        /// </summary>
        public int PoreskaStopa { get; set; }

        public decimal IznosPdv { get; set; }

        public decimal Ukupno { get; set; }

        public string IdInvoice { get; set; }

        public string InternaSifraArtikla { get; set; }

        public string TaxCategory { get; set; }
    }
}
