/*
 * Buyer data that inherits every issuer field from Obveznik and adds buyer-specific codes.
 */
namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Podaci o kupcu
    /// </summary>
    public class Kupac : Obveznik, IKupac
    {
        public string SifraPartnera { get; set; }
        /// <summary>
        /// Not initialized, so it stays null unless set; Adresa is created by the Obveznik
        /// constructor.
        /// </summary>
        public Adresa MestoIsporuke { get; set; }
        public string InteraSifraDobavljaca { get; set; }
        public string JBKJS { get; set; }
        public bool BudzetskiKorisnik { get; set; }
    }
}
