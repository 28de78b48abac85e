/*
 * Data about a taxpayer party; it is used for the invoice issuer and, through Kupac, for the
 * buyer.
 */
namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Podaci o izdavaocu računa
    /// </summary>
    public class Obveznik : IObveznik
    {
        /// <summary>
        /// Creating Adresa here lets callers set fields such as Adresa.Mesto on a new instance,
        /// including a Kupac, without a null check.
        /// </summary>
        public Obveznik()
        {
            this.Adresa = new Adresa();
        }

        public string Naziv { get; set; }
        public string Pib { get; set; }
        public string MaticniBroj { get; set; }
        public Adresa Adresa { get; set; }
        public string KontaktEmail { get; set; }
        public string KontaktTelefon { get; set; }
        public string TekuciRacun { get; set; }
    }
}
