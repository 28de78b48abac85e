/*
 * Status snapshot of one invoice. Only Status is typed, as an enum. Identifiers, version,
 * last-modified time and settled amount are all strings, so any parsing into dates or numbers is
 * left to whoever consumes them.
 */
namespace SEF.ViewModel
{
    public class InvoiceStatusViewModel
    {
        public Enums.InvoiceStatusType Status { get; set; }
        public string InvoiceId { get; set; }
        public string GlobUniqId { get; set; }
        public string Comment { get; set; }
        public string CirStatus { get; set; }
        public string CirInvoiceId { get; set; }
        public string Version { get; set; }
        public string LastModifiedUtc { get; set; }
        public string CirSettledAmount { get; set; }
        public string VatNumberFactoringCompany { get; set; }
        public string FactoringContractNumber { get; set; }
        public string CancelComment { get; set; }
        public string StornoComment { get; set; }
    }
}
