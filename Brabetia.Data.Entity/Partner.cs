/*
 * Partner is a plain mutable data holder with no behaviour. Every property is a settable string
 * except the two bool flags, BudzetskiKorisnik and SaljeSeUCRF, which default to false.
 */
namespace Brabetia.Data.Entity
{
    public class Partner
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string PIB { get; set; }

        public string SifraPartnera { get; set; }

        public string MatNumber { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Zip { get; set; }

        public string Place { get; set; }

        public string State { get; set; }

        public string EMail { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Kupac and Dobavljac are strings rather than flags, and nothing here limits what values
        /// they hold.
        /// </summary>
        public string Kupac { get; set; }

        public string Dobavljac { get; set; }

        public string JBKJS { get; set; }

        public bool BudzetskiKorisnik { get; set; }

        public bool SaljeSeUCRF { get; set; }

        public string TekuciRacun { get; set; }

        public string Napomena { get; set; }
    }
}
