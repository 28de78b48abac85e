/*
 * Holds one TaxCategory entry for the invoice named by InvoiceId, with SifraOsnova, BrojOdluke and
 * IzuzeceText as plain strings.
 */
namespace Brabetia.Business.ViewModel
{
    public class InvoicePoreskeKategorijeViewModel
    {
        public string RedniBroj { get; set; }
        public string InvoiceId { get; set; }
        public string TaxCategory { get; set; }
        public string SifraOsnova { get; set; }
        public string BrojOdluke { get; set; }
        public string IzuzeceText { get; set; }

        /// <summary>
        /// Shallow copy; every member is a string, so the copy can be edited independently.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
