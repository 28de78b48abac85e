namespace Brabetia.Data.Entity
{
    /// <summary>
    /// Status fakture na SEF-u, kako se čuva u koloni Invoice.InvoiceStatus
    /// </summary>
    public class InvoiceStatus : SEF.ViewModel.InvoiceStatusViewModel
    {
    }
}
