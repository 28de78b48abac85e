// Stand-in for the UblSharp package (UBL 2.1 documents): Invoice/CreditNote and a reader/writer over property order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;
using UblSharp.CoreComponentTypes;

namespace UblSharp
{
    public abstract class UblBaseDocumentType
    {
        public XDocument ToXDocument()
        {
            var name = GetType().Name.Replace("Type", "");
            var root = UblDocument.Write(this, XNamespace.Get($"urn:oasis:names:specification:ubl:schema:xsd:{name}-2") + name);
            root?.Add(new XAttribute(XNamespace.Xmlns + "cac", UblDocument.Cac), new XAttribute(XNamespace.Xmlns + "cbc", UblDocument.Cbc));
            return new XDocument(new XDeclaration("1.0", "utf-8", null), root);
        }
    }

    public static class UblDocument
    {
        internal static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        internal static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        public static T Load<T>(XElement element) where T : UblBaseDocumentType => (T)Read(element, typeof(T));

        internal static XElement Write(object value, XName name)
        {
            var element = new XElement(name);
            if (value is UblValue ublValue)
            {
                if (string.IsNullOrEmpty(ublValue.Text)) return null;
                element.Value = ublValue.Text;
                foreach (var property in value.GetType().GetProperties().Where(p => p.Name != "Value" && p.GetValue(value) != null))
                    element.Add(new XAttribute(property.Name, property.GetValue(value)));
                return element;
            }
            foreach (var property in value.GetType().GetProperties())
            {
                var content = property.GetValue(value);
                var items = content as IList ?? new[] { content };
                foreach (var item in items)
                    if (item != null) element.Add(Write(item, (item is UblValue ? Cbc : Cac) + property.Name));
            }
            return element.HasElements ? element : null;
        }

        static object Read(XElement element, Type type)
        {
            var value = Activator.CreateInstance(type);
            if (value is UblValue ublValue)
            {
                ublValue.Text = element.Value;
                foreach (var attribute in element.Attributes())
                    type.GetProperty(attribute.Name.LocalName)?.SetValue(value, attribute.Value);
                return value;
            }
            foreach (var child in element.Elements())
            {
                var property = type.GetProperty(child.Name.LocalName);
                if (property == null) continue;
                if (property.GetValue(value) is IList list) list.Add(Read(child, property.PropertyType.GetGenericArguments()[0]));
                else property.SetValue(value, Read(child, property.PropertyType));
            }
            return value;
        }
    }

    /// <summary>
    /// UblSharp's InvoiceType covers the whole UBL 2.1 invoice, including elements such as
    /// ProfileID, BuyerReference, OrderReference and document-level AllowanceCharge; in this stub
    /// any element without a property here is skipped by Read and never written.
    /// </summary>
    public class InvoiceType : UblBaseDocumentType
    {
        public IdentifierType CustomizationID { get => field ??= new(); set; }
        public IdentifierType ID { get => field ??= new(); set; }
        public DateType IssueDate { get => field ??= new(); set; }
        public DateType DueDate { get => field ??= new(); set; }
        public CodeType InvoiceTypeCode { get => field ??= new(); set; }
        public List<TextType> Note { get => field ??= new(); set; }
        public CodeType DocumentCurrencyCode { get => field ??= new(); set; }
        public List<PeriodType> InvoicePeriod { get => field ??= new(); set; }
        public List<BillingReferenceType> BillingReference { get => field ??= new(); set; }
        public List<DocumentReferenceType> AdditionalDocumentReference { get => field ??= new(); set; }
        public SupplierPartyType AccountingSupplierParty { get => field ??= new(); set; }
        public CustomerPartyType AccountingCustomerParty { get => field ??= new(); set; }
        public List<DeliveryType> Delivery { get => field ??= new(); set; }
        public List<PaymentMeansType> PaymentMeans { get => field ??= new(); set; }
        public List<TaxTotalType> TaxTotal { get => field ??= new(); set; }
        public MonetaryTotalType LegalMonetaryTotal { get => field ??= new(); set; }
        public List<InvoiceLineType> InvoiceLine { get => field ??= new(); set; }
    }

    /// <summary>
    /// The same reduction applies to credit notes: elements that UBL 2.1 and UblSharp define but
    /// that have no property here are lost on a load-and-save round trip.
    /// </summary>
    public class CreditNoteType : UblBaseDocumentType
    {
        public IdentifierType CustomizationID { get => field ??= new(); set; }
        public IdentifierType ID { get => field ??= new(); set; }
        public DateType IssueDate { get => field ??= new(); set; }
        public CodeType CreditNoteTypeCode { get => field ??= new(); set; }
        public List<TextType> Note { get => field ??= new(); set; }
        public CodeType DocumentCurrencyCode { get => field ??= new(); set; }
        public List<PeriodType> InvoicePeriod { get => field ??= new(); set; }
        public List<BillingReferenceType> BillingReference { get => field ??= new(); set; }
        public List<DocumentReferenceType> AdditionalDocumentReference { get => field ??= new(); set; }
        public SupplierPartyType AccountingSupplierParty { get => field ??= new(); set; }
        public CustomerPartyType AccountingCustomerParty { get => field ??= new(); set; }
        public List<DeliveryType> Delivery { get => field ??= new(); set; }
        public List<PaymentMeansType> PaymentMeans { get => field ??= new(); set; }
        public List<TaxTotalType> TaxTotal { get => field ??= new(); set; }
        public MonetaryTotalType LegalMonetaryTotal { get => field ??= new(); set; }
        public List<CreditNoteLineType> CreditNoteLine { get => field ??= new(); set; }
    }
}
