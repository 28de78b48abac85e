using System.ComponentModel;

namespace Brabetia.Business.Core
{
    public class Enums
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
            InvoiceType = 0,
            CreditNoteType = 1,
            UnknowType = 2

        }
        public enum UblDocumentCode
        {
            Racun = 380,
            KnjiznoOdobrenje = 381,
            KnjiznoZaduzenje = 383,
            AvansniRacun = 386,

            UnknowCode = 0
        }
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
            KnjiznoZaduzenje
        }
        public enum DocumentType
        {
            [Description("Izvod")]
            Izvod = 101,
            [Description("Izlazni račun")]
            Izlazni,
            [Description("Početno stanje")]
            Pocetno,
            [Description("Ulazni račun")]
            Ulazni
        }
        public enum InvoiceCommandType
        {
            Cancel=0,
            Approve = 1,
            Decline = 2,
            Storno = 3
        }
        public enum LicenseStatus
        {
            UNDEFINED = 0,
            VALID = 1,
            INVALID = 2,
            CRACKED = 4
        }
    }
}
