/*
 * Declares the business-layer service contracts, with IApp as one root object that exposes a
 * service for each area: partners, items, invoices, settings, cards, products, categories,
 * migrations, licences, document types, Excel export, invoice requests and tax exemptions. Records
 * are fetched by string id, while the Generate methods return Guid values, so a new id has to be
 * turned into a string before it can be passed to a Get*ById call. Several areas pair a Get call
 * with a matching Save call for the same number.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.ViewModel;
using Brabetia.Business.License;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using DigitalnaFaktura.Transport;

namespace Brabetia.Business.Contracts
{
    /// <summary>
    /// Only getters are exposed, so a caller cannot replace a service through this interface.
    /// </summary>
    public interface IApp
    {
        IPoreskaIzuzeca PoreskaIzuzeca { get; }
        ISetup Setup { get; }
        ILicense License { get; }
        IPartner Partner { get; }
        IItem Item { get; }
        IInvoice Invoice { get; }
        ISettings Settings { get; }
        ICard Card { get; }
        IProduct Product { get; }
        ICategory Category { get; }
        IMigrationHistory MigrationHistory { get; }
        IDocumentType DocumentType { get; }
        IExcel ExcelReporting { get; }
        IInvoiceRequest InvoiceRequest { get; }
    }

    public interface ISetup
    {
        void AppStart();
    }

    public interface IPartner
    {
        /// <summary>
        /// Pib is the key for both this check and GetPartnerByPib, so calling it before
        /// AddToPartnerTable lets a caller see whether the pib is already taken.
        /// </summary>
        bool CheckPibExist(string pib);
        void AddToPartnerTable(PartnerViewModel partner);
        List<PartnerViewModel> GetPartnerList();
        /// <summary>
        /// Takes both a pib and a matBroj and returns an NbsCompanyInfo rather than a
        /// PartnerViewModel, so the result must be mapped before it can reach AddToPartnerTable or
        /// UpdatePartner.
        /// </summary>
        NbsCompanyInfo DohvatiKompanijuSaNbs(string pib, string matBroj);
        void UpdatePartner(PartnerViewModel partner);
        PartnerViewModel GetPartnerById(string id);
        PartnerViewModel GetPartnerByPib(string pib);
        bool CheckPartnerNumberExist(string number);
        List<PartnerViewModel> GetSuppliers();
    }

    public interface IItem
    {
        void AddToItemTable(ItemViewModel item);
        ItemViewModel GetItemById(string id);
        List<ItemViewModel> GetItemByInvoiceId(string id);
        List<ItemViewModel> GetItemList();
        /// <summary>
        /// GetItemNumber reads the item number and this method persists it; the two Reset methods
        /// take no argument, so they work on that same number without naming an item.
        /// </summary>
        void SaveItemNumber();
        string GetItemNumber();
        void UpdateItem(ItemViewModel item);
        void ResetItemNumber();
        void ResetOnDeleteRowItemNumber();
        Guid GenerateID();
    }

    public interface IInvoice
    {
        void AddToInvoice(InvoiceViewModel invoice);
        /// <summary>
        /// Every value is passed as a string, including the status time; only the sales variant
        /// takes the extra ceoStatus argument.
        /// </summary>
        void UpdateSaleInvoiceStatus(string salesinvoiceId, string noviStatus, string statusDateTim, string ceoStatus);
        void UpdatePurchaseInvoiceStatus(string purchaseinvoiceId, string noviStatus, string statusDateTim);
        void UpdateInvoice(InvoiceViewModel invoice);
        void UpdateInvoiceStatus(InvoiceViewModel invoice);
        bool DeleteInvoice(InvoiceViewModel invoice);
        InvoiceViewModel GetInvoiceById(string id);
        List<InvoiceViewModel> GetInvoiceByPartnerId(string id);
        List<InvoiceViewModel> GetInvoiceBySearch(InvoiceSearchViewModel search);
        List<InvoiceViewModel> GetInvoiceList();
        /// <summary>
        /// These three methods chain by their types: a Racun becomes an XmlDocument, an XSLT string
        /// turns that into HTML for the given invoiceType, and the HTML becomes PDF bytes.
        /// </summary>
        XmlDocument ConvertInvoiceObjectToXML(Racun racun);
        string TransformXMLToHTML(XmlDocument xml, string xsltString, string invoiceType);
        byte[] GeneratePDF(string html);
        bool CheckInvoiceNumberExist(string invoiceNumber, string invoiceType);
        bool CheckInvoiceEIdExist(string eId);
        Guid GenereteID();
        InvoiceViewModel XmlToInvoiceViewModel(XmlDocument doc);
        /// <summary>
        /// Builds the Racun that ConvertInvoiceObjectToXML takes from the view model, the issuing
        /// firm and the buyer; XmlToInvoiceViewModel goes the other way, from an XmlDocument.
        /// </summary>
        Racun ToTransportRacun(InvoiceViewModel racun, FirmViewModel izdavalac, PartnerViewModel kupac);
        bool UpdateDatumIzdavanja(string id);
    }

    public interface ISettings
    {
        /// <summary>
        /// Returns the X509Certificate2 type that LicenseHandler.ParseLicenseFromBASE64String needs
        /// to check a licence signature.
        /// </summary>
        X509Certificate2 GetCertificate(string serialNumber);
        string GetSettingValue(string key);
        void UpdateSettingsValue(string key, string value);
        void AddToSettings(string key, string value);
        /// <summary>
        /// Numbers are kept per settingsKey: this overload returns an int, the Json variants return
        /// strings, and one Year variant also takes an InvoiceType_F; each of these Get methods has
        /// a matching Save.
        /// </summary>
        int GetSettingsNumber(string settingsKey);
        void SaveSettingsNumber(string settingsKey);
        string GetNumberJson(string settingsKey);
        void SaveNumberJson(string settingsKey);
        string GetNumberJsonYear(string settingsKey);
        string GetNumberJsonYear(string settingsKey, InvoiceType_F tipDok);
        void SaveNumberJsonYear(string settingsKey);
        string GetPreInvoiceNumberJson();
        void SavePreInvoiceNumberJson();
        FirmViewModel GetFirmDetails();
        List<Settings> GetAllTekuciRacuni();
        PodesavanjaDokumentaViewModel GetPodesavanjaDokumenataDetails();
        ApiViewModel GetApiDetails();
        ApiReceiverViewModel GetApiReceiverDetails();
    }

    public interface ICard
    {
        void AddToCardTable(CardViewModel card);
        CardViewModel GetCardById(string id);
        List<CardViewModel> GetCardsByPartnerId(string partnerId);
        void UpdateCard(CardViewModel card);
        Guid GenerateCardId();
        decimal GetSalod(string partnerId);
    }

    public interface IProduct
    {
        void AddToProductTable(ProductViewModel product);
        Guid GenerateProductId();
        List<ProductViewModel> GetAllProducts();
        ProductViewModel GetProductById(string id);
        void UpdateProduct(ProductViewModel product);
    }

    public interface ICategory
    {
        void AddToCategoryTable(CategoryViewModel category);
        Guid GenereteID();
        List<CategoryViewModel> GetAll();
        CategoryViewModel GetCategoryById(string id);
    }

    public interface IMigrationHistory
    {
        void AddToMigrationHistoryTable(MigrationHistoryViewModel migration);
        bool CheckMigrationExist(string version);
        Guid GenerateMigrationId();
        MigrationHistoryViewModel GetMigrationById(string migrationId);
        void UpdateMigrationHistory(MigrationHistoryViewModel migration);
    }

    public interface ILicense
    {
        BrabetiaLicenseCode GenerateBrabetiaLicense();
        BrabetiaLicenseCode GenerateBrabetiaLicense(string licence);
        LicenceViewModel GetLicenceDetails();
    }

    public interface IDocumentType
    {
        void AddToDocumentTypeTable(DocumentTypeViewModel documentType);
        List<DocumentTypeViewModel> GetAll();
        DocumentTypeViewModel GetDocumentTypeById(string id);
    }

    public interface IExcel
    {
        void ExportProducts(List<ProductViewModel> products);
        /// <summary>
        /// Results come back as ExpandoObject items, so callers read their members dynamically
        /// instead of through a fixed type.
        /// </summary>
        List<ExpandoObject> ExecuteSql(string sql);
    }

    public interface IInvoiceRequest
    {
        string CreateRequestId(string invoiceId);
        string GetRequestIdForInvoice(string invoiceId);
        string UpdateRequestId(string invoiceId);
    }

    public interface IPoreskaIzuzeca
    {
        List<PoreskoIzuzeceViewModel> GetList();
        List<PoreskoIzuzeceViewModel> GetListByCategoryId(string kategorija);
    }
}
