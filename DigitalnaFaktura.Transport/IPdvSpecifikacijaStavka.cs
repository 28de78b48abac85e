/*
 * Contract for one VAT rate line: rate, base, tax amount, total.
 */
namespace DigitalnaFaktura.Transport
{
    public interface IPdvSpecifikacijaStavka
    {
        decimal PoreskaStopa { get; set; }
        decimal PoreskaOsnovica { get; set; }
        decimal PdvNaOsnovicu { get; set; }
        string StavkaUkupno { get; set; }
    }
}
