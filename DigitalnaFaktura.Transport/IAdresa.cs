/*
 * Address contract implemented by Adresa; all six fields are plain settable strings.
 */
namespace DigitalnaFaktura.Transport
{
    public interface IAdresa
    {
        string AdresnaLinija1 { get; set; }
        string AdresnaLinija2 { get; set; }
        string AdresnaLinija3 { get; set; }
        string Mesto { get; set; }
        string Ptt { get; set; }
        string Drzava { get; set; }
    }
}
