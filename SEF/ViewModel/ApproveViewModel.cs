/*
 * Bundles a message, HTTP status text, success flag and the related invoice details.
 */
namespace SEF.ViewModel
{
    public class ApproveViewModel
    {
        public string Message { get; set; }
        public string HttpStatus { get; set; }
        public ApproveInvoiceViewModel Invoice { get; set; }
        public bool Success { get; set; }
    }
}
