/*
 * Declares the client contract for a remote invoice service, configured through SefHost and
 * ApiKey. Sales invoice calls send, query, cancel, delete and storno invoices and fetch their XML.
 * Purchase invoice calls read invoices and decide on them. Every call is asynchronous and returns
 * a RequestResult whose payload is a JObject, XmlDocument, string or list of change events.
 */
using Newtonsoft.Json.Linq;
using SEF.Extensions;
using SEF.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

namespace SEF
{
    public interface ISefClient
    {        
        #region Properties
        string SefHost { get; set; }
        string ApiKey { get; set; }
        #endregion

        #region Sales Invoice
        Task<RequestResult<JObject>> SendInvoice(string ublxml, byte[] pdfInBytes, string requestId, string saljeseucrf);
        Task<RequestResult<JObject>> GetStatus(string salesInvoiceId);
        Task<RequestResult<JObject>> CancelSalesInvoice(string salesInvoiceId, string komentar);
        Task<RequestResult<JObject>> DeleteSalesInvoice(string salesInvoiceId);
        Task<RequestResult<XmlDocument>> GetSalesInvoiceXml(string salesInvoiceId);
        /// <summary>
        /// Change queries come in a single-day form and a form that takes a sequence of days, such
        /// as one produced by GetDateRange.
        /// </summary>
        Task<RequestResult<List<SalesChangesResponse>>> GetIzlazneFaktureChanges(DateTime datum);
        Task<RequestResult<List<SalesChangesResponse>>> GetIzlazneFaktureChanges(IEnumerable<DateTime> opsegDana);        
        Task<RequestResult<string>> GetIzlaznaFakturuXml(string invoiceId);
        Task<RequestResult<JObject>> StornoSalesInvoice(string salesInvoiceId, string stornoNumber, string stornoComment);
        #endregion

        #region Purchase Invoice

        Task<RequestResult<List<PurchaseChangesResponse>>> GetUlazneFaktureChanges(DateTime datum);
        Task<RequestResult<List<PurchaseChangesResponse>>> GetUlazneFaktureChanges(IEnumerable<DateTime> opsegDana);
        Task<RequestResult<JObject>> GetUlaznuFakturu(string invoiceId);
        Task<RequestResult<string>> GetUlaznuFakturuXml(string invoiceId);
        /// <summary>
        /// One method covers both decisions on a purchase invoice, chosen by the accepted flag and
        /// sent with the comment.
        /// </summary>
        Task<RequestResult<JObject>> OdobriOdbijUlaznuFakturu(string invoiceId, bool accepted, string komentar);

        Task<RequestResult<JObject>> GetStatusPurchaseInvoice(string purchaseInvoiceId);
        #endregion
    }
}
