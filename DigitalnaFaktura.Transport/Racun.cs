/*
 * Concrete invoice holding the header data, the parties, the line items, the VAT breakdown,
 * advance invoices, VAT categories and attachments. The constructor pre-creates every collection
 * and nested object except OdgovornoLice. A fresh instance can therefore be filled in or iterated
 * without null checks. Totals are mixed: UkupanIznos is a string, while UkupnoBezPdv and the
 * advance amounts are decimals.
 */
namespace DigitalnaFaktura.Transport
{
    using System.Collections.Generic;

    public class Racun : IRacun
    {
        /// <summary>
        /// Each collection starts empty, not null, so Add and foreach work at once on a new
        /// invoice.
        /// </summary>
        public Racun()
        {
            this.Stavka = new List<Stavka>();
            this.PdvSpecifikacija = new PdvSpecifikacija();
            this.IzdavalacRacuna = new Obveznik();
            this.Kupac = new Kupac();
            this.Attachments = new List<Attachment>();
            this.AvansniRacun = new List<AvansniRacun>();
            this.PdvKategorije = new List<PdvKategorija>();
        }

        public string BrojRacuna { get; set; }
        public string MestoIzdavanja { get; set; }
        public string DatumIzdavanja { get; set; }
        public string DatumPrometa { get; set; }
        public string Valuta { get; set; }
        public string UsloviPlacanja { get; set; }

        public Obveznik IzdavalacRacuna { get; set; }
        public Kupac Kupac { get; set; }
        public ICollection<Stavka> Stavka { get; set; }
        public string UkupanIznos { get; set; }
        public string Napomena { get; set; }
        public PdvSpecifikacija PdvSpecifikacija { get; set; }
        public string PdfImage { get; set; }
        /// <summary>
        /// It is not created by the constructor and remains null until assigned.
        /// </summary>
        public OdgovornoLice OdgovornoLice { get; set; }
        public string CurrencyId { get; set; }
        public string BrPonude { get; set; }
        public string DokTip { get; set; }
        public string DokTipTitle { get; set; }
        public string DokTipTitleCir { get; set; }
        public string DatumObracunaPDV { get; set; }
        public decimal UkupnoBezPdv { get; set; }
        public decimal UkupnoAvansaOsnovica { get; set; }
        public decimal UkupnoAvansaPDV { get; set; }
        public ICollection<Attachment> Attachments { get; set; }
        public ICollection<AvansniRacun> AvansniRacun { get; set; }
        public ICollection<PdvKategorija> PdvKategorije { get; set; }
    }
}
