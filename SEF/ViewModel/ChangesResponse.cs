/*
 * Shared fields of one invoice change event, with the sales and purchase subclasses adding their
 * own invoice id. IsSigned is nullable, so an absent value stays distinct from false.
 */
using System;

namespace SEF.ViewModel
{
    public class ChangesResponse
    {
        public int  EventId { get; set; }
        public DateTime Date { get; set; }
        public string NewInvoiceStatus { get; set; }
        public string Comment { get; set; }
        public string CirInvoiceId { get; set; }
        public string SubscriptionKey { get; set; }
        public string StornoNumber { get; set; }
        public string CirAssignmentChange { get; set; }
        public bool? IsSigned { get; set; }
    }
}
