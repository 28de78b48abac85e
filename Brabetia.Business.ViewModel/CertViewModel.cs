/*
 * Holds a certificate's issuer, serial number and subject as strings, plus its ValidTo date.
 */
using System;

namespace Brabetia.Business.ViewModel
{
    public class CertViewModel
    {
        public string IssuerName { get; set; }
        public string SerialNumber { get; set; }
        public string SubjectName { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
