/*
 * Company data record in which every property, dates and ids included, is a string, with no logic.
 */
namespace Brabetia.Data.Entity
{

    public class NbsCompanyInfo
    {
        public string CompanyID { get; set; }

        public string MaticniBroj { get; set; }

        public string Pib { get; set; }

        public string Naziv { get; set; }

        public string KratkiNaziv { get; set; }

        public string Adresa1 { get; set; }

        public string Mesto { get; set; }

        public string Opstina { get; set; }

        public string Region { get; set; }

        public string Ptt { get; set; }

        public string OpisDelatnosti { get; set; }

        /// <summary>
        /// A string rather than DateTime, like DatumOsnivanja and NbsDate, so dates are kept as
        /// given text with no parsing or validation.
        /// </summary>
        public string DatumRegistracije { get; set; }

        public string DatumOsnivanja { get; set; }

        public string CompanyTypeId { get; set; }

        public string CompanyStatusId { get; set; }

        public string NbsDate { get; set; }

        public string Resource { get; set; }
    }
}
