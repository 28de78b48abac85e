/*
 * Buyer contract that adds a partner code and a delivery address.
 */
namespace DigitalnaFaktura.Transport
{
    public interface IKupac 
    {
        string SifraPartnera { get; set; }
        Adresa MestoIsporuke { get; set; }
    }
}
