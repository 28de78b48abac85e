/*
 * Pairs two string ids, InvoiceId and SalesInvoiceId, with no other data.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class SefInvoice
    {
        public string InvoiceId { get; set; }

        public string SalesInvoiceId { get; set; }
    }
}
