/*
 * Nested enums grouping screen and blade names by area; they carry no behaviour of their own.
 */
namespace Brabetia.UI.Core
{
    /// <summary>
    /// Each enum is separate, so the same member name can appear in more than one without conflict,
    /// as PodesavanjaDokumenataDetails and ItemList do.
    /// </summary>
    public class BladeEnums
    {
        /// <summary>
        /// Svi imena blejdova u aplikaciji
        /// </summary>
        public enum BladeNames
        {
            /// <summary>
            /// Values are implicit, starting at 0 in declaration order, so inserting a member
            /// shifts the number of every member after it.
            /// </summary>
            PartnerList,
            PartnerDetails,
            MenuDetails,
            PodesavanjaDokumenataDetails,
            Bottom, Sifarnici
        }

        public enum SettingsName
        {
            SettingsDetails,
            ApiDetails,
            ApiReceiverDetails,
            FirmDetails,
            CertDetails,
            LogoDetails,
            BackupDB,
            ScreenDetails,
            LicenseDetails,
            PodesavanjaDokumenataDetails,
            /// <summary>
            /// Members sharing one line still continue the sequence: SettingsList follows
            /// PodesavanjaDokumenataDetails, then API, Firm and the rest each take the next number.
            /// </summary>
            SettingsList, API, Firm, FirmData, Cert, Logo, Backup, Templates, ApiReceiver, License
        }

        public enum CardName
        {
            CardDetails,
            CardDetailsFirst,
            CardList,
            Status
        }

        public enum HelpName
        {
            HelpMenu,
            HelpDetails,
            AboutDetails,
            ContactDetails,
            HelpList, Details, About
        }

        public enum PriloziName
        {
            PriloziList,
            Prilozi
        }

        public enum ExportToExcellName
        {
            ExportToExcel,
            /// <summary>
            /// The two spellings are distinct members, 0 and 1, and never compare equal.
            /// </summary>
            ExportToExcell
        }

        public enum InvoiceName
        {
            InvoiceDetails,
            PrintPDF,
            InvoiceList,
            ApiInvoiceList,
            InvoiceListZIP,
            ConfirmDialog,
            PreInvoiceList,
            PreInvoicePick,
            EmailDialog,
            ZipInvoiceList, PreuzeteFakture, PosaljiFakture, Email, Invoice, InvoiceImport, InvoiceImportTemp, AvansniRacuni
        }

        public enum PreInvoiceName
        {
            AvansniRacunList,
            Racun
        }

        public enum PoreskeKategorijeName
        {
            PoreskaKategorijaList,
            PoreskaKategorijaDetails,
            ItemList, ItemDetails
        }

        public enum ProductName
        {
            ProductDetails,
            ProductList
        }
        public enum ItemName
        {
            ItemDetails,
            ItemList,
            Stavka, Stavke
        }
    }
}
