namespace Brabetia.UI.Core
{
    public class BladeEnums
    {
        /// <summary>
        /// Svi imena blejdova u aplikaciji
        /// </summary>
        public enum BladeNames
        {
            PartnerList,
            PartnerDetails,
            MenuDetails,
            PodesavanjaDokumenataDetails,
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
            PodesavanjaDokumenataDetails
        }

        public enum CardName
        {
            CardDetails,
            CardDetailsFirst,
            CardList
        }

        public enum HelpName
        {
            HelpMenu,
            HelpDetails,
            AboutDetails,
            ContactDetails
        }

        public enum PriloziName
        {
            PriloziList
        }

        public enum ExportToExcellName
        {
            ExportToExcel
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
            EmailDialog
        }

        public enum PreInvoiceName
        {
            AvansniRacunList
        }

        public enum PoreskeKategorijeName
        {
            PoreskaKategorijaList,
            PoreskaKategorijaDetails
        }

        public enum ProductName
        {
            ProductDetails,
            ProductList
        }
        public enum ItemName
        {
            ItemDetails,
            ItemList
        }
    }
}
