/*
 * Declares the data-layer contract as signatures only. IDataApp hands out one accessor object per
 * area through get-only properties and adds ExecuteSql for raw queries, so callers reach every
 * operation through one instance. Identifiers, keys, PIB values and status times cross this
 * boundary as strings. Every Add member and most Update members return void, which leaves the
 * caller no result to check. Existence checks return bool, and lookups return an entity or a List.
 */
using System.Collections.Generic;
using System.Dynamic;
using Brabetia.Data.Entity;

namespace Brabetia.Data.Contracts
{
    public interface IDataApp
    {
        IPrilog Prilog { get; }
        IPoreskaKategorija PoreskaKategorija { get; }
        IAvansniRacun AvansniRacun { get; }
        IPoreskaIzuzeca PoreskaIzuzeca { get; }
        IPartner Partner { get; }
        IItem Item { get; }
        IInvoice Invoice { get; }
        ISettings Settings { get; }
        ICard Card { get; }
        IProduct Product { get; }
        ICategory Category { get; }
        IMigrationHistory MigrationHistory { get; }
        IDocumentType DocumentType { get; }
        IInvoiceRequest InvoiceRequest { get; }
        /// <summary>
        /// Each entry in the result is an ExpandoObject, so callers read its members dynamically by
        /// name at run time rather than through a typed entity.
        /// </summary>
        List<ExpandoObject> ExecuteSql(string sql);
    }

    public interface IPrilog
    {
        void AddToInvoiceAttachmentTable(InvoiceAttachment attachment);
        List<InvoiceAttachment> GetPriloziByInvoiceId(string invoiceId);
    }

    public interface IPoreskaKategorija
    {
        void AddToPoreskaKategorijaTable(InvoicePoreskeKategorija entity);
    }

    public interface IAvansniRacun
    {
        /// <summary>
        /// Takes a Brabetia.Business.ViewModel type, the same one that
        /// IInvoice.GetAvansniRacunByInvoiceId returns, so writes and reads of this data share one
        /// view-model type.
        /// </summary>
        void AddToInvoicePreinvoiceTable(Brabetia.Business.ViewModel.AvansniRacun entity);
    }

    public interface IPoreskaIzuzeca
    {
        List<PoreskaIzuzeca> GetList();
        List<PoreskaIzuzeca> GetListByCategoryId(string kategorija);
    }

    public interface IPartner
    {
        bool CheckPibExist(string pib);
        void AddToPartnerTable(Partner partner);
        void UpdatePartner(Partner partner);
        List<Partner> GetPartnerList();
        Partner GetPartnerByPib(string pib);
        Partner GetPartnerById(string id);
        bool CheckPartnerNumberExist(string number);
        List<Partner> GetSuppliers();
    }

    public interface IItem
    {
        void AddToItemTable(Item item);
        List<Item> GetItemByInvoiceId(string invoiceID);
        Item GetItemById(string itemID);
        List<Item> GetItemList();
        void UpdateItem(Item item);
    }

    public interface IInvoice
    {
        void AddToInvoiceTable(Invoice invoice);
        List<Brabetia.Business.ViewModel.AvansniRacun> GetAvansniRacunByInvoiceId(string invoiceId);
        List<InvoicePoreskeKategorija> GetPoreskeKategorijeByInvoiceId(string invoiceId);
        Invoice GetInvoiceById(string invoiceID);
        List<Invoice> GetInvoiceBySearch(Brabetia.Business.ViewModel.InvoiceSearchViewModel search);
        bool DeleteInvoice(Invoice invoice);
        List<Invoice> GetInvoiceByPartnerId(string partnerID);
        /// <summary>
        /// Unlike the single-value checks on partners, an invoice number is checked together with
        /// an invoice type string, so the type is part of the lookup.
        /// </summary>
        bool CheckInvoiceNumberExist(string invoiceNumber, string invoiceType);
        List<Invoice> GetInvoiceList();
        /// <summary>
        /// Takes one more string, ceoStatus, than UpdatePurchaseInvoiceStatus, and passes the
        /// status time as a string rather than a DateTime, so its format is agreed between caller
        /// and implementation.
        /// </summary>
        void UpdateSaleInvoiceStatus(string salesinvoiceId, string noviStatus, string statusDateTim, string ceoStatus);
        void UpdatePurchaseInvoiceStatus(string purchaseInvoiceId, string noviStatus, string statusDateTim);
        void UpdateInvoiceStatus(Invoice invoice);
        void UpdateInvoice(Invoice invoice);
        bool CheckInvoiceEIdExist(string eId);
        /// <summary>
        /// The id is the only input, so any value written must come from the implementation; the
        /// bool result, unlike the void updates, reports an outcome.
        /// </summary>
        bool UpdateDatumIzdavanja(string id);
    }

    public interface ISettings
    {
        void AddToSettingsValue(string key, string value);
        /// <summary>
        /// Keys and values go in as strings, but a read returns a Settings entity rather than the
        /// bare value; add and update are separate calls, so the caller picks the one that fits the
        /// key.
        /// </summary>
        Settings GetSettingsValue(string settingsKey);
        void UpdateSettingsValue(string key, string value);
    }

    public interface ICard
    {
        void AddToCardTable(Card card);
        Card GetCardById(string cardId);
        List<Card> GetCardsByPartnerId(string partnerId);
        void UpdateCard(Card card);
    }

    public interface IProduct
    {
        void AddToProductTable(Product product);
        List<Product> GetAllProducts();
        Product GetProductById(string productId);
        void UpdateProduct(Product product);
    }

    public interface ICategory
    {
        void AddToCategoryTable(Category category);
        List<Category> GetAll();
        Category GetCategoryById(string categoryID);
    }

    public interface IMigrationHistory
    {
        void AddToMigrationHistoryTable(MigrationHistory migration);
        bool CheckMigrationExist(string version);
        MigrationHistory GetMigrationById(string migrationId);
        void UpdateMigrationHistory(MigrationHistory migration);
    }

    public interface IDocumentType
    {
        void AddToDocumentTypeTable(DocumentType documentType);
        List<DocumentType> GetAll();
        DocumentType GetDocumentTypeById(string id);
    }

    public interface IInvoiceRequest
    {
        /// <summary>
        /// All three members take an invoice id and return a string, so a request id is handled as
        /// text keyed by invoice.
        /// </summary>
        string CreateRequestId(string invoiceId);
        string GetRequestIdForInvoice(string invoiceId);
        string UpdateRequestId(string invoiceId);
    }
}
