namespace DigitalnaFaktura.Transport
{
    public class Constanst
    {
        public const string LogFolder = "dr-log";
        public const string CerticifcateSerialNumber = "certSerialNumber";
    }
}
