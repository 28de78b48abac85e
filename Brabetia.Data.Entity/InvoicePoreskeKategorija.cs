/*
 * Holds five string properties and, unlike most entities here, has no Id, so InvoiceId is its only
 * identifier.
 */
namespace Brabetia.Data.Entity
{
    public class InvoicePoreskeKategorija
    {
        public string InvoiceId { get; set; }

        public string TaxCategory { get; set; }

        public string SifraOsnova { get; set; }

        public string BrojOdluke { get; set; }

        public string IzuzeceText { get; set; }
    }
}
