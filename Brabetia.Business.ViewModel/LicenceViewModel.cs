/*
 * Holds one LicenseCode string and nothing else.
 */
namespace Brabetia.Business.ViewModel
{
    public class LicenceViewModel
    {
        public string LicenseCode { get; set; }
    }
}
