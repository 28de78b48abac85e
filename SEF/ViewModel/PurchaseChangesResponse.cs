/*
 * A change event extended with the id of the purchase invoice.
 */
namespace SEF.ViewModel
{
    public class PurchaseChangesResponse:ChangesResponse
    {
        public string PurchaseInvoiceId { get; set; }
    }
}
