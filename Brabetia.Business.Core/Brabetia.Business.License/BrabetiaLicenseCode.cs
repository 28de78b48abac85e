using System;

namespace Brabetia.Business.License
{
    /// <summary>
    /// Sadržaj licence: za koji računar (UId) i za koju firmu (PartnerPib) važi i do kada
    /// </summary>
    public class BrabetiaLicenseCode
    {
        /// <summary>
        /// UId is the per-machine identifier in the form GenerateUID returns.
        /// </summary>
        public string UId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public string PartnerPib { get; set; }
    }
}
