/*
 * Plain data class for an invoice record made only of settable properties and no logic, so keeping
 * its id strings, dates and total consistent is up to the code that fills it.
 */
namespace Brabetia.Data.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Invoice
    {
        public string Id { get; set; }

        public string InvoiceId { get; set; }

        public string SalesInvoiceId { get; set; }

        public string PurchaseInvoiceId { get; set; }

        public string BrojRacuna { get; set; }

        public string UsloviPlacanja { get; set; }

        /// <summary>
        /// Nullable, like DatumPrometa, DatumSlanja and Valuta, so an unset date stays null.
        /// </summary>
        public DateTime? DatumIzdavanja { get; set; }

        public DateTime? DatumPrometa { get; set; }

        public DateTime? DatumSlanja { get; set; }

        public string MestoIzdavanja { get; set; }

        public DateTime? Valuta { get; set; }

        public decimal UkupanIznos { get; set; }

        public string Napomena { get; set; }

        public string IdPartner { get; set; }

        public string Tip { get; set; }

        public string PredracunId { get; set; }

        /// <summary>
        /// A string rather than DateTime, like EFakStatusDatum, so its text is stored unparsed.
        /// </summary>
        public string DatumObracunaPDV { get; set; }

        public string InvoiceStatus { get; set; }

        public string EFakStatus { get; set; }

        public string EFakStatusDatum { get; set; }

        public string BrPonude { get; set; }
    }
}
