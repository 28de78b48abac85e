/*
 * Mutable postal address record with three free-form lines, city, postal code and country; every
 * value is an unvalidated string.
 */
namespace DigitalnaFaktura.Transport
{
    using DigitalnaFaktura.Transport;

    public class Adresa : IAdresa
    {
        public string AdresnaLinija1 { get; set; }

        public string AdresnaLinija2 { get; set; }

        public string AdresnaLinija3 { get; set; }

        public string Mesto { get; set; }

        public string Ptt { get; set; }

        public string Drzava { get; set; }
    }
}
