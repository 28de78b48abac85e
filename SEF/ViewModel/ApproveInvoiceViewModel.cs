/*
 * Pairs an invoice number with its status, both kept as plain strings.
 */
namespace SEF.ViewModel
{
    public class ApproveInvoiceViewModel
    {
        public string InvoiceNumber { get; set; }
        public string Status { get; set; }
    }
}
