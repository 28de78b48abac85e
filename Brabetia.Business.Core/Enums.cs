/*
 * Enumerations in the nested Brabetia.Business.Core.Enums namespace. For members with a
 * DescriptionAttribute, EnumHelper.GetDescription returns that text; for the rest it returns their
 * names.
 */
using System.ComponentModel;

namespace Brabetia.Business.Core
{
    namespace Enums
    {
        public enum BrabetiaLicenseCodeStatus
        {
            Requested = 0,
            New = 1,
            Expired=2,
            Renewed=3,
        }
        public enum UblDocumentType
        {
            Invoice = 0,
            CreditNote = 1,
            UnknowType = 2

        }
        /// <summary>
        /// Members carry explicit numeric codes, and UnknowCode is 0, which also makes it the
        /// default value of the type.
        /// </summary>
        public enum UblDocumentCode
        {
            Racun = 380,
            KnjiznoOdobrenje = 381,
            KnjiznoZaduzenje = 383,
            AvansniRacun = 386,

            UnknowCode = 0
        }
        /// <summary>
        /// Members have no explicit values, so they are numbered 0 to 10 in declaration order.
        /// Several share one description, so a description cannot be mapped back to a single
        /// member.
        /// </summary>
        public enum InvoiceType_F
        {
            [Description("Račun")]
            Izlazni,
            [Description("Račun")]
            Ulazni,
            [Description("Predračun")]
            Predračun,
            [Description("Avansni račun")]
            Avansni,
            [Description("Knjižno odobrenje")]
            KnjiznoOdobrenje,
            [Description("Knjižno zaduženje")]
            KnjiznoZaduzenje,
            [Description("Avansni račun")]
            AvansniRacun,
            [Description("Predračun")]
            Preracun,
            [Description("Račun")]
            Racun,
            [Description("Račun")]
            UlazniRacun,
            RacunAutomatskiIzracunPDV
        }
        /// <summary>
        /// Only Izvod has an explicit number and the rest count up from it, so Izlazni is 102 and
        /// Dokument is 110; reordering members changes their numbers.
        /// </summary>
        public enum DocumentType
        {
            [Description("Izvod")]
            Izvod = 101,
            [Description("Izlazni račun")]
            Izlazni,
            [Description("Početno stanje")]
            Pocetno,
            [Description("Ulazni račun")]
            Ulazni,
            [Description("Zahtev za uplatu")]
            ZAHTEV_ZA_UPLATU,
            [Description("Primljeni avans")]
            PRIMLJENI_AVANS,
            [Description("Data u obe valute")]
            DATA_U_OBE_VALUTE,
            [Description("Interni prenos")]
            INTERNI_PRENOS,
            [Description("Odobrenje")]
            Odobrenje,
            [Description("Dokument")]
            Dokument
        }
        public enum InvoiceCommandType
        {
            Cancel=0,
            Approve = 1,
            Decline = 2,
            Storno = 3
        }
        /// <summary>
        /// There is no value 3, and the type has no Flags attribute.
        /// </summary>
        public enum LicenseStatus
        {
            UNDEFINED = 0,
            VALID = 1,
            INVALID = 2,
            CRACKED = 4
        }
    }
}
