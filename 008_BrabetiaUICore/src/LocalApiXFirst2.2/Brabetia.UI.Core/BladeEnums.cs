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
            Bottom, Partners, Sifarnici, NOVI_PARTNER, ProductList, DokumentDetails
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
            SettingsList, Main, API, Firm, FirmData, Certificat, Cert, Sertifikat, Logo, Backup, Templates, ApiReceiver, License
        }

        public enum CardName
        {
            CardDetails,
            CardDetailsFirst,
            CardList,
            Status, None, NOVO_POCETNO_STANJE
        }

        public enum HelpName
        {
            HelpMenu,
            HelpDetails,
            AboutDetails,
            ContactDetails,
            HelpList, List, Details, About
        }

        public enum PriloziName
        {
            PriloziList,
            List, Prilozi
        }

        public enum ExportToExcellName
        {
            ExportToExcel,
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
            ZipInvoiceList, ZipInvoice, SefInvoiceList, INVOICE_LIST, INVOICE, APPROVE_INVOICE, Ulazne, PreuzeteFakture, FakturaDetaljno, PosaljiFakture,
            Item, StornoPrompt, Email, Invoice, InvoiceSearch, InvoiceImport, InvoiceImportTemp, AvansniRacuni
        }

        public enum PreInvoiceName
        {
            AvansniRacunList,
            Invoice, List, Racun
        }

        public enum PoreskeKategorijeName
        {
            PoreskaKategorijaList,
            PoreskaKategorijaDetails,
            List, ItemList, ItemDetails
        }

        public enum ProductName
        {
            ProductDetails,
            ProductList,
            Products, Artikli
        }
        public enum ItemName
        {
            ItemDetails,
            ItemList,
            Item, List, Stavka, Stavke
        }
    }
}
