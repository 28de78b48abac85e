using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.ViewModel;
using DigitalnaFaktura.Transport;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;

namespace Brabetia.Business.Core.Extension
{
    public static class UblExtensions
    {
        /// <summary>
        /// DocumentHeader, DocumentBody and the header fields are looked up in this namespace, so
        /// elements outside it are not found.
        /// </summary>
        private static readonly XNamespace Env = "urn:eFaktura:MinFinrs:envelop:schema";

        #region Racun -> UBL

        public static InvoiceType ToUblInvoice21(this Racun racun)
        {
            InvoiceType invoice = new InvoiceType();
            invoice.CustomizationID = "urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.rs:srbdt:2021";
            invoice.ID = racun.BrojRacuna;
            invoice.IssueDate = racun.DatumIzdavanja.ToUblDate();
            invoice.DueDate = racun.Valuta.ToUblDate();
            // DokTip is compared to the enum name as a string, so only an exact "AvansniRacun"
            // gives the advance code; any other value, including null, gives the plain invoice
            // code.
            invoice.InvoiceTypeCode = ((int)(racun.DokTip == InvoiceType_F.AvansniRacun.ToString() ? UblDocumentCode.AvansniRacun : UblDocumentCode.Racun)).ToString();
            invoice.Note.Add(racun.Napomena);
            invoice.DocumentCurrencyCode = racun.CurrencyId;
            invoice.InvoicePeriod.Add(new PeriodType { DescriptionCode = { racun.DatumObracunaPDV } });

            foreach (var avans in racun.AvansniRacun)
            {
                invoice.BillingReference.Add(new BillingReferenceType { InvoiceDocumentReference = { ID = avans.BrojRacuna, IssueDate = avans.Datum } });
            }

            // PDF racuna ide pod brojem racuna, ostali prilozi pod imenom fajla
            if (!string.IsNullOrEmpty(racun.PdfImage))
            {
                // The invoice PDF uses the invoice number as its id and file name stem and is
                // added before the other attachments, which use their file name as id.
                invoice.AdditionalDocumentReference.Add(ToUblDocument(racun.BrojRacuna, racun.BrojRacuna + ".pdf", "application/pdf", racun.PdfImage));
            }
            foreach (var attachment in racun.Attachments)
            {
                invoice.AdditionalDocumentReference.Add(ToUblDocument(attachment.FileName, attachment.FileName, attachment.MimeType, attachment.File));
            }

            invoice.AccountingSupplierParty.Party = racun.IzdavalacRacuna.ToUblParty();
            invoice.AccountingCustomerParty.Party = racun.Kupac.ToUblParty();
            // Budget users get an extra party identification prefixed with JBKJS: on top of the
            // standard party fields.
            if (racun.Kupac.BudzetskiKorisnik)
            {
                invoice.AccountingCustomerParty.Party.PartyIdentification.Add(new PartyIdentificationType { ID = "JBKJS:" + racun.Kupac.JBKJS });
            }
            invoice.Delivery.Add(new DeliveryType { ActualDeliveryDate = racun.DatumPrometa.ToUblDate() });
            invoice.PaymentMeans.Add(new PaymentMeansType { PaymentMeansCode = "30", PayeeFinancialAccount = { ID = racun.IzdavalacRacuna.TekuciRacun } });

            // PDV obracun po kategoriji i stopi
            TaxTotalType taxTotal = new TaxTotalType();
            // Items are grouped by category and rate together, so two items in the same category
            // at different rates produce two subtotals.
            foreach (var grupa in racun.Stavka.GroupBy(s => new { s.TaxCategory, s.PoreskaStopa }))
            {
                decimal osnovica = grupa.Sum(s => s.PoreskaOsnovica);
                PdvKategorija izuzece = racun.PdvKategorije.FirstOrDefault(k => k.TaxCategory == grupa.Key.TaxCategory);
                // Tax is computed once per group on the summed base and then rounded. For example,
                // bases 600.004 and 400.004 at 20% give a base of 1000.01 and tax of 200.00
                // (200.0016 rounded). A category with no entry in PdvKategorije leaves the
                // exemption code null and adds a null reason.
                TaxSubtotalType subtotal = new TaxSubtotalType { TaxableAmount = racun.ToUblAmount(osnovica), TaxAmount = racun.ToUblAmount(osnovica * grupa.Key.PoreskaStopa / 100) };
                subtotal.TaxCategory = ToUblTaxCategory(grupa.Key.TaxCategory, grupa.Key.PoreskaStopa);
                subtotal.TaxCategory.TaxExemptionReasonCode = izuzece?.SifraOsnova;
                subtotal.TaxCategory.TaxExemptionReason.Add(izuzece?.IzuzeceText);
                taxTotal.TaxSubtotal.Add(subtotal);
            }
            // The total adds up the already rounded subtotal amounts, so it equals the sum of the
            // subtotals shown.
            taxTotal.TaxAmount = racun.ToUblAmount(taxTotal.TaxSubtotal.Sum(s => s.TaxAmount.Value));
            invoice.TaxTotal.Add(taxTotal);

            // For example, a base of 1000 with tax 200 and advances of 250 base plus 50 VAT give
            // an inclusive total of 1200, prepaid 300 and payable 900.
            decimal ukupnoBezPdv = racun.Stavka.Sum(s => s.PoreskaOsnovica);
            decimal ukupnoSaPdv = ukupnoBezPdv + taxTotal.TaxAmount.Value;
            decimal avansi = racun.UkupnoAvansaOsnovica + racun.UkupnoAvansaPDV;
            invoice.LegalMonetaryTotal.LineExtensionAmount = racun.ToUblAmount(ukupnoBezPdv);
            invoice.LegalMonetaryTotal.TaxExclusiveAmount = racun.ToUblAmount(ukupnoBezPdv);
            invoice.LegalMonetaryTotal.TaxInclusiveAmount = racun.ToUblAmount(ukupnoSaPdv);
            invoice.LegalMonetaryTotal.PrepaidAmount = racun.ToUblAmount(avansi);
            invoice.LegalMonetaryTotal.PayableAmount = racun.ToUblAmount(ukupnoSaPdv - avansi);

            foreach (Stavka stavka in racun.Stavka)
            {
                InvoiceLineType line = new InvoiceLineType();
                line.ID = stavka.StavkaId;
                line.InvoicedQuantity = new QuantityType { Value = stavka.Kolicina, unitCode = stavka.JedinicaMere };
                line.LineExtensionAmount = racun.ToUblAmount(stavka.PoreskaOsnovica);
                // A discount is added only when RabatIznos is nonzero; ChargeIndicator false marks
                // it as an allowance, not a charge.
                if (stavka.RabatIznos != 0)
                {
                    line.AllowanceCharge.Add(new AllowanceChargeType { ChargeIndicator = false, AllowanceChargeReason = { "Rabat" }, MultiplierFactorNumeric = stavka.RabatProcenat, Amount = racun.ToUblAmount(stavka.RabatIznos), BaseAmount = racun.ToUblAmount(stavka.BrutoCena) });
                }
                line.Item.Name = stavka.Opis;
                line.Item.SellersItemIdentification.ID = stavka.SifraArtikla;
                line.Item.ClassifiedTaxCategory.Add(ToUblTaxCategory(stavka.TaxCategory, stavka.PoreskaStopa));
                line.Price.PriceAmount = racun.ToUblAmount(stavka.JedinicnaCena);
                invoice.InvoiceLine.Add(line);
            }

            return invoice;
        }

        public static string ToXmlDocument(this InvoiceType invoice)
        {
            using (Utf8StringWriter writer = new Utf8StringWriter())
            {
                invoice.ToXDocument().Save(writer);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The pib fills both the endpoint id and, with an RS prefix, the tax scheme company id;
        /// Naziv serves as both the trading name and the registration name.
        /// </summary>
        private static PartyType ToUblParty(this Obveznik obveznik)
        {
            return new PartyType
            {
                EndpointID = new IdentifierType { Value = obveznik.Pib, schemeID = "9948" },
                PartyName = { new PartyNameType { Name = obveznik.Naziv } },
                PostalAddress = { StreetName = obveznik.Adresa.AdresnaLinija1, AdditionalStreetName = obveznik.Adresa.AdresnaLinija2, CityName = obveznik.Adresa.Mesto, PostalZone = obveznik.Adresa.Ptt, Country = { IdentificationCode = "RS", Name = obveznik.Adresa.Drzava } },
                PartyTaxScheme = { new PartyTaxSchemeType { CompanyID = "RS" + obveznik.Pib, TaxScheme = { ID = "VAT" } } },
                PartyLegalEntity = { new PartyLegalEntityType { RegistrationName = obveznik.Naziv, CompanyID = obveznik.MaticniBroj } },
                Contact = { Telephone = obveznik.KontaktTelefon, ElectronicMail = obveznik.KontaktEmail }
            };
        }

        private static DocumentReferenceType ToUblDocument(string id, string fileName, string mimeType, string file64Code)
        {
            // Convert.FromBase64String throws FormatException on invalid base64, which aborts the
            // whole conversion.
            return new DocumentReferenceType { ID = id, Attachment = { EmbeddedDocumentBinaryObject = { Value = Convert.FromBase64String(file64Code), mimeCode = mimeType, filename = fileName } } };
        }

        private static TaxCategoryType ToUblTaxCategory(string taxCategory, decimal poreskaStopa)
        {
            return new TaxCategoryType { ID = taxCategory, Percent = poreskaStopa, TaxScheme = { ID = "VAT" } };
        }

        private static AmountType ToUblAmount(this Racun racun, decimal iznos)
        {
            // Math.Round without a mode rounds halves to even: 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            return new AmountType { Value = Math.Round(iznos, 2), currencyID = racun.CurrencyId };
        }

        private static DateType ToUblDate(this string datum)
        {
            // Parsing uses the invariant culture and converts to UTC when the string carries an
            // offset; an unparsable date throws FormatException.
            return DateTime.Parse(datum, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }

        #endregion Racun -> UBL

        #region SEF envelope -> UBL

        /// <summary>
        /// Returns a CreditNoteType or an InvoiceType depending on the body root's local name, and
        /// null for empty input, a missing body or any other root.
        /// </summary>
        public static object ToUblInvoice21(this string xml)
        {
            XElement body = xml.ToUblBody();
            if (body?.Name.LocalName == "CreditNote")
            {
                return UblDocument.Load<CreditNoteType>(body);
            }
            return body?.Name.LocalName == "Invoice" ? UblDocument.Load<InvoiceType>(body) : null;
        }

        /// <summary>
        /// Empty input gives null, but a missing DocumentHeader still yields a view model whose
        /// string fields are null; File64Code is the PDF element's text and MimeType is its
        /// mimeCode attribute.
        /// </summary>
        public static UblDocumentHeaderViewModel ToDocumentHeader(this string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            XElement header = XElement.Parse(xml).Element(Env + "DocumentHeader");
            XElement pdf = header?.Element(Env + "DocumentPdf");
            return new UblDocumentHeaderViewModel
            {
                SalesInvoiceId = (string)header?.Element(Env + "SalesInvoiceId"),
                PurchaseInvoiceId = (string)header?.Element(Env + "PurchaseInvoiceId"),
                DocumentId = (string)header?.Element(Env + "DocumentId"),
                CreationDate = (string)header?.Element(Env + "CreationDate"),
                SendingDate = (string)header?.Element(Env + "SendingDate"),
                DocumentPdf = new UblAttachmentViewModel { MimeType = (string)pdf?.Attribute("mimeCode"), File64Code = (string)pdf }
            };
        }

        public static UblDocumentType DocumentType(this string xml)
        {
            // The root name must match an enum name exactly, case included; a missing body or an
            // unmatched name gives UnknowType.
            return Enum.TryParse(xml.ToUblBody()?.Name.LocalName, out UblDocumentType type) ? type : UblDocumentType.UnknowType;
        }

        public static UblDocumentCode DocumentCode(this string xml)
        {
            object ubl = xml.ToUblInvoice21();
            string code = (ubl as InvoiceType)?.InvoiceTypeCode ?? (ubl as CreditNoteType)?.CreditNoteTypeCode;
            // The credit note code is used only when there is no invoice code. Any integer is cast
            // to the enum, while a missing or non-numeric code gives UnknowCode.
            return int.TryParse(code, out int number) ? (UblDocumentCode)number : UblDocumentCode.UnknowCode;
        }

        private static XElement ToUblBody(this string xml)
        {
            // XElement.Parse throws on malformed XML; a missing DocumentBody gives null, and only
            // its first child element is treated as the document.
            return string.IsNullOrEmpty(xml) ? null : XElement.Parse(xml).Element(Env + "DocumentBody")?.Elements().FirstOrDefault();
        }

        #endregion SEF envelope -> UBL
    }
}
