/*
 * Holds search filters; the DatumIzdavanjaOd and DatumIzdavanjaDo bounds are strings, not dates.
 */
namespace Brabetia.Business.ViewModel
{
    public class InvoiceSearchViewModel
    {
        public string PartnerId { get; set; }
        public string DatumIzdavanjaOd { get; set; }
        public string DatumIzdavanjaDo { get; set; }
        public string InvoiceType { get; set; }
    }
}
