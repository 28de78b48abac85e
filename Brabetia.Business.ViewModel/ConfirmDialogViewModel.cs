/*
 * Carries what a confirmation dialog needs: title and warning text, an invoice with its three ids,
 * an InvoiceCommandType value, a Callback delegate, a popup message and the parent held as an
 * untyped object.
 */
using Brabetia.Business.Core.Enums;
using System;

namespace Brabetia.Business.ViewModel
{
    public class ConfirmDialogViewModel
    {
        public string Title { get; set; }
        public string WarningMessage { get; set; }
        public InvoiceViewModel Invoice { get; set; }
        public string InvoiceId { get; set; }
        public string SalesInvoiceId { get; set; }
        public string PurchaseInvoiceId { get; set; }
        public InvoiceCommandType Command { get; set; }
        public Action Callback { get; set; }
        public string PopupMessage { get; set; }
        public object ParentBlade { get; set; }
    }
}
