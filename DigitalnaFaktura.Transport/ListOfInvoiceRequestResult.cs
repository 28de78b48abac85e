/*
 * Result of an invoice listing, with raw JSON rows, a total count and a success flag.
 */
namespace DigitalnaFaktura.Transport
{
    using Newtonsoft.Json.Linq;

    public class ListOfInvoiceRequestResult 
    {
        public JArray Invoices { get; set; }
        public int TotalCount { get; set; }
        public bool Succeeded { get; set; }
    }
}
