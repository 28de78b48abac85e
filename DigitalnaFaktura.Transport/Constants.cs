/*
 * Shared string constants, a log folder name and a certificate serial-number key.
 */
namespace DigitalnaFaktura.Transport
{
    public class Constants
    {
        public const string LogFolder = "dr-log";
        public const string CertificateSerialNumber = "certSerialNumber";
    }
}
