/*
 * Contract for a taxpayer party: name, tax number, registration number, address and contact
 * details.
 */
namespace DigitalnaFaktura.Transport
{
    using DigitalnaFaktura.Transport;

    public interface IObveznik
    {
        string Naziv { get; set; }
        string Pib { get; set; }
        string MaticniBroj { get; set; }
        Adresa Adresa { get; set; }
        string KontaktEmail { get; set; }
        string KontaktTelefon { get; set; }
    }
}
