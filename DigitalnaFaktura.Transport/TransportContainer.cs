/*
 * Container pairing a structure format with a PDF byte payload and signed document text.
 */
namespace DigitalnaFaktura.Transport
{
    public enum InvoiceStructureType
    {
        Xml,
        Json,
    }

    public class TransportContainer
    {
        public InvoiceStructureType StructureType { get; set; }

        public byte[] PdfDocument { get; set; }

        public string SignedDocument { get; set; }
    }
}
