/*
 * Attachment is a data holder for one invoice attachment, tied to its invoice by InvoiceId; every
 * field, File included, is a string.
 */
namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Prilog uz račun
    /// </summary>
    public class Attachment
    {
        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string FileName { get; set; }
        public string File { get; set; }
        public string MimeType { get; set; }
    }
}
