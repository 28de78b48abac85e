/*
 * Settable header data: invoice and document ids, creation and sending dates kept as unparsed
 * strings, and a PDF attachment that may be null.
 */
namespace Brabetia.Business.Core.ViewModel
{
    public class UblDocumentHeaderViewModel
    {
        public string SalesInvoiceId { get; set; }
        public string PurchaseInvoiceId { get; set; }        

        public string DocumentId { get; set; }

        public string CreationDate { get; set; }

        public string SendingDate { get; set; }

        public UblAttachmentViewModel DocumentPdf { get; set; }

    }
}
