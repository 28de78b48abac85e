// Stand-in for the UblSharp package: the UBL 2.1 aggregate components (cac) Brabetia reads and writes, in schema order.
using System.Collections.Generic;
using UblSharp.CommonBasicComponents;
using UblSharp.CoreComponentTypes;

namespace UblSharp.CommonAggregateComponents
{
    /// <summary>
    /// UBL 2.1 periods also carry StartDate and EndDate, which UblSharp's PeriodType has; here only
    /// DescriptionCode exists, and because UblDocument.Read skips children that have no matching
    /// property, such dates are dropped on load.
    /// </summary>
    public class PeriodType
    {
        public List<CodeType> DescriptionCode { get => field ??= new(); set; }
    }

    public class BillingReferenceType
    {
        public DocumentReferenceType InvoiceDocumentReference { get => field ??= new(); set; }
    }

    public class DocumentReferenceType
    {
        public IdentifierType ID { get => field ??= new(); set; }
        public DateType IssueDate { get => field ??= new(); set; }
        public AttachmentType Attachment { get => field ??= new(); set; }
    }

    public class AttachmentType
    {
        public CctBinaryObjectType EmbeddedDocumentBinaryObject { get => field ??= new(); set; }
    }

    public class SupplierPartyType
    {
        public PartyType Party { get => field ??= new(); set; }
    }

    public class CustomerPartyType
    {
        public PartyType Party { get => field ??= new(); set; }
    }

    public class PartyType
    {
        public IdentifierType EndpointID { get => field ??= new(); set; }
        public List<PartyIdentificationType> PartyIdentification { get => field ??= new(); set; }
        public List<PartyNameType> PartyName { get => field ??= new(); set; }
        public AddressType PostalAddress { get => field ??= new(); set; }
        public List<PartyTaxSchemeType> PartyTaxScheme { get => field ??= new(); set; }
        public List<PartyLegalEntityType> PartyLegalEntity { get => field ??= new(); set; }
        public ContactType Contact { get => field ??= new(); set; }
    }

    public class PartyIdentificationType
    {
        public IdentifierType ID { get => field ??= new(); set; }
    }

    public class PartyNameType
    {
        public NameType Name { get => field ??= new(); set; }
    }

    public class AddressType
    {
        public NameType StreetName { get => field ??= new(); set; }
        public NameType AdditionalStreetName { get => field ??= new(); set; }
        public NameType CityName { get => field ??= new(); set; }
        public TextType PostalZone { get => field ??= new(); set; }
        public CountryType Country { get => field ??= new(); set; }
    }

    public class CountryType
    {
        public CodeType IdentificationCode { get => field ??= new(); set; }
        public NameType Name { get => field ??= new(); set; }
    }

    public class PartyTaxSchemeType
    {
        public IdentifierType CompanyID { get => field ??= new(); set; }
        public TaxSchemeType TaxScheme { get => field ??= new(); set; }
    }

    public class PartyLegalEntityType
    {
        public NameType RegistrationName { get => field ??= new(); set; }
        public IdentifierType CompanyID { get => field ??= new(); set; }
    }

    public class ContactType
    {
        public TextType Telephone { get => field ??= new(); set; }
        public TextType ElectronicMail { get => field ??= new(); set; }
    }

    /// <summary>
    /// UBL 2.1 deliveries also hold elements such as DeliveryLocation and DeliveryParty, which
    /// UblSharp keeps; with only ActualDeliveryDate here, the reader drops the rest.
    /// </summary>
    public class DeliveryType
    {
        public DateType ActualDeliveryDate { get => field ??= new(); set; }
    }

    public class PaymentMeansType
    {
        public CodeType PaymentMeansCode { get => field ??= new(); set; }
        public FinancialAccountType PayeeFinancialAccount { get => field ??= new(); set; }
    }

    public class FinancialAccountType
    {
        public IdentifierType ID { get => field ??= new(); set; }
    }

    public class TaxTotalType
    {
        public AmountType TaxAmount { get => field ??= new(); set; }
        public List<TaxSubtotalType> TaxSubtotal { get => field ??= new(); set; }
    }

    public class TaxSubtotalType
    {
        public AmountType TaxableAmount { get => field ??= new(); set; }
        public AmountType TaxAmount { get => field ??= new(); set; }
        public TaxCategoryType TaxCategory { get => field ??= new(); set; }
    }

    public class TaxCategoryType
    {
        public IdentifierType ID { get => field ??= new(); set; }
        public PercentType Percent { get => field ??= new(); set; }
        public CodeType TaxExemptionReasonCode { get => field ??= new(); set; }
        public List<TextType> TaxExemptionReason { get => field ??= new(); set; }
        public TaxSchemeType TaxScheme { get => field ??= new(); set; }
    }

    public class TaxSchemeType
    {
        public IdentifierType ID { get => field ??= new(); set; }
    }

    /// <summary>
    /// UblSharp's MonetaryTotalType also has AllowanceTotalAmount, ChargeTotalAmount and
    /// PayableRoundingAmount from UBL 2.1; here those totals are neither read nor written.
    /// </summary>
    public class MonetaryTotalType
    {
        public AmountType LineExtensionAmount { get => field ??= new(); set; }
        public AmountType TaxExclusiveAmount { get => field ??= new(); set; }
        public AmountType TaxInclusiveAmount { get => field ??= new(); set; }
        public AmountType PrepaidAmount { get => field ??= new(); set; }
        public AmountType PayableAmount { get => field ??= new(); set; }
    }

    public class InvoiceLineType
    {
        public IdentifierType ID { get => field ??= new(); set; }
        public QuantityType InvoicedQuantity { get => field ??= new(); set; }
        public AmountType LineExtensionAmount { get => field ??= new(); set; }
        public List<AllowanceChargeType> AllowanceCharge { get => field ??= new(); set; }
        public ItemType Item { get => field ??= new(); set; }
        public PriceType Price { get => field ??= new(); set; }
    }

    public class CreditNoteLineType
    {
        public IdentifierType ID { get => field ??= new(); set; }
        public QuantityType CreditedQuantity { get => field ??= new(); set; }
        public AmountType LineExtensionAmount { get => field ??= new(); set; }
        public List<AllowanceChargeType> AllowanceCharge { get => field ??= new(); set; }
        public ItemType Item { get => field ??= new(); set; }
        public PriceType Price { get => field ??= new(); set; }
    }

    /// <summary>
    /// Unlike UblSharp, this stub has no AllowanceChargeReasonCode and no TaxCategory, so those
    /// elements are lost when a document is read.
    /// </summary>
    public class AllowanceChargeType
    {
        public IndicatorType ChargeIndicator { get => field ??= new(); set; }
        public List<TextType> AllowanceChargeReason { get => field ??= new(); set; }
        public NumericType MultiplierFactorNumeric { get => field ??= new(); set; }
        public AmountType Amount { get => field ??= new(); set; }
        public AmountType BaseAmount { get => field ??= new(); set; }
    }

    public class ItemType
    {
        public NameType Name { get => field ??= new(); set; }
        public ItemIdentificationType SellersItemIdentification { get => field ??= new(); set; }
        public List<TaxCategoryType> ClassifiedTaxCategory { get => field ??= new(); set; }
    }

    public class ItemIdentificationType
    {
        public IdentifierType ID { get => field ??= new(); set; }
    }

    public class PriceType
    {
        public AmountType PriceAmount { get => field ??= new(); set; }
    }
}
