/*
 * A change event extended with the id of the sales invoice.
 */
namespace SEF.ViewModel
{
    public class SalesChangesResponse:ChangesResponse
    {
        public string SalesInvoiceId { get; set; }
    }
}
