/*
 * Holds one file for the invoice named by InvoiceId: FileName, MimeType and its content as the
 * string File.
 */
namespace Brabetia.Business.ViewModel
{
    public class PrilogViewModel
    {
        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string RedniBroj { get; set; }
        public string FileName { get; set; }
        public string File { get; set; }
        public string MimeType { get; set; }
    }
}
