/*
 * Thin pass-through that sends the create, read and update operations for an invoice's request id
 * to DataApp.InvoiceRequest and returns its strings unchanged.
 */
using Brabetia.Business.Contracts;

namespace Brabetia.Business.Repo
{
    internal class InvoiceRequestRepo : GenericRepo, IInvoiceRequest
    {
        public string CreateRequestId(string invoiceId)
        {
            return DataApp.InvoiceRequest.CreateRequestId(invoiceId);
        }

        public string GetRequestIdForInvoice(string invoiceId)
        {
            return DataApp.InvoiceRequest.GetRequestIdForInvoice(invoiceId);
        }

        public string UpdateRequestId(string invoiceId)
        {
            return DataApp.InvoiceRequest.UpdateRequestId(invoiceId);
        }
    }
}
