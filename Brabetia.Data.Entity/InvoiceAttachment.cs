/*
 * Attachment record made only of strings: File is a string rather than a byte array, held next to
 * FileName, MimeType and InvoiceId.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class InvoiceAttachment
    {
        public string Id { get; set; }

        public string InvoiceId { get; set; }

        public string FileName { get; set; }

        public string File { get; set; }

        public string MimeType { get; set; }
    }
}
