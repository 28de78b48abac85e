/*
 * Converts invoices between the stored Invoice entity, InvoiceViewModel, an XML document with a
 * fixed layout, and UBL invoice and credit note objects. XML is turned into JSON with Json.NET
 * first, and FromJObjectToViewModel then reads fixed paths under "root". The Add…Node methods
 * insert or update single text elements on the same XmlDocument and return it, so calls can be
 * chained before the document is used elsewhere. The UBL mappers copy party, date and line data
 * and compute each line's VAT and total from its base amount and rate.
 */
using Brabetia.Business.Core.Enums;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;

namespace Brabetia.Business.Repo.Extensions
{
    public static class InvoiceExtension
    {
        #region ToViewModel(entity)

        /// <summary>
        /// Copies the stored columns one to one onto a new view model. UkupanIznos and IdPartner
        /// are not read back here, and Dobavljac is only an empty PartnerViewModel, so partner data
        /// has to be loaded separately.
        /// </summary>
        public static InvoiceViewModel ToInvoiceViewModel(this Invoice invoice)
        {
            InvoiceViewModel instance = new InvoiceViewModel();
            instance.Id = invoice.Id;
            instance.InvoiceId = invoice.InvoiceId;
            instance.SalesInvoiceId = invoice.SalesInvoiceId;
            instance.PurchaseInvoiceId = invoice.PurchaseInvoiceId;
            instance.BrojRacuna = invoice.BrojRacuna;
            instance.DatumIzdavanja = invoice.DatumIzdavanja;
            instance.DatumPrometa = invoice.DatumPrometa;
            instance.Valuta = invoice.Valuta;
            instance.MestoIzdavanja = invoice.MestoIzdavanja;
            instance.Napomena = invoice.Napomena;
            instance.UsloviPlacanja = invoice.UsloviPlacanja;
            instance.DatumIzdavanja = invoice.DatumIzdavanja;
            instance.DatumSlanja = invoice.DatumSlanja;
            instance.Tip = invoice.Tip;
            instance.PredracunId = invoice.PredracunId;
            // The entity keeps the status as JSON text, written by ToInvoiceEntity, so this parse
            // only works for text produced by that serializer or in the same shape.
            instance.InvoiceStatus = JsonConvert.DeserializeObject<InvoiceStatus>(invoice.InvoiceStatus);
            instance.DatumObracunaPDV = invoice.DatumObracunaPDV;
            instance.EFakStatus = invoice.EFakStatus;
            instance.EFakStatusDatum = invoice.EFakStatusDatum;
            instance.BrPonude = invoice.BrPonude;
            instance.Dobavljac = new PartnerViewModel();

            return instance;
        }

        #endregion ToViewModel(entity)

        #region ToEntity(viewModel)

        /// <summary>
        /// Reverse of ToInvoiceViewModel, with the partner reduced to its Id and the status stored
        /// as JSON.
        /// </summary>
        public static Invoice ToInvoiceEntity(this InvoiceViewModel invoiceView)
        {
            Invoice instance = new Invoice();
            instance.Id = invoiceView.Id;
            instance.InvoiceId = invoiceView.InvoiceId;
            instance.SalesInvoiceId = invoiceView.SalesInvoiceId;
            instance.PurchaseInvoiceId = invoiceView.PurchaseInvoiceId;
            instance.BrojRacuna = invoiceView.BrojRacuna;
            instance.DatumIzdavanja = invoiceView.DatumIzdavanja;
            instance.DatumPrometa = invoiceView.DatumPrometa;
            instance.Valuta = invoiceView.Valuta;
            instance.MestoIzdavanja = invoiceView.MestoIzdavanja;
            instance.Napomena = invoiceView.Napomena;
            instance.UsloviPlacanja = invoiceView.UsloviPlacanja;
            instance.DatumIzdavanja = invoiceView.DatumIzdavanja;
            instance.UkupanIznos = invoiceView.UkupanIznos;
            instance.DatumSlanja = invoiceView.DatumSlanja;
            instance.Tip = invoiceView.Tip;
            // Stores the status object as JSON text, which ToInvoiceViewModel turns back into an
            // InvoiceStatus.
            instance.InvoiceStatus = JsonConvert.SerializeObject(invoiceView.InvoiceStatus);
            instance.PredracunId = invoiceView.PredracunId;
            // Dobavljac must not be null here, because its Id becomes the entity's partner key.
            instance.IdPartner = invoiceView.Dobavljac.Id;
            instance.DatumObracunaPDV = invoiceView.DatumObracunaPDV;
            instance.BrPonude = invoiceView.BrPonude;
            instance.EFakStatus = invoiceView.EFakStatus;
            instance.EFakStatusDatum = invoiceView.EFakStatusDatum;
            return instance;
        }

        #endregion ToEntity(viewModel)

        #region ToViewModel(XML)

        /// <summary>
        /// Reads an invoice XML document by turning it into JSON and passing the result to
        /// FromJObjectToViewModel, so the XML must use the element layout that method expects.
        /// </summary>
        public static InvoiceViewModel XmlInvoceToViewModel(this XmlDocument doc)
        {
            InvoiceViewModel invoiceView = new InvoiceViewModel();
            // Json.NET's SerializeXmlNode names the top JSON property after the root element,
            // which is why the reader looks everything up under "root". Repeated sibling elements
            // become a JSON array.
            JObject jObject = JObject.Parse(JsonConvert.SerializeXmlNode(doc));
            return jObject.FromJObjectToViewModel();
        }

        #endregion ToViewModel(XML)

        #region AddItem

        /// <summary>
        /// Sets the PartnerNapomena text. If the element does not exist, it is created as the last
        /// child of the root element; otherwise its text is replaced, so repeated calls leave a
        /// single element. Returns the same document, now changed.
        /// </summary>
        public static XmlDocument AddPartnerDescriptionNode(this XmlDocument racun, string napomena)
        {
            // "//" searches the whole document, so an element with this name anywhere in the tree
            // counts as existing and is the one updated.
            if (racun.SelectSingleNode("//PartnerNapomena") == null)
            {
                XmlElement invoicePartnerDescription = racun.CreateElement("PartnerNapomena");
                invoicePartnerDescription.InnerText = napomena;
                racun.DocumentElement.AppendChild(invoicePartnerDescription);
            }
            else
            {
                racun.SelectSingleNode("//PartnerNapomena").InnerText = napomena;
            }
            return racun;
        }

        /// <summary>
        /// Same insert-or-update pattern as AddPartnerDescriptionNode, for the OdgovornoLice
        /// element holding the given full name.
        /// </summary>
        public static XmlDocument AddInvoiceAutorNode(this XmlDocument racun, string fullname)
        {
            if (racun.SelectSingleNode("//OdgovornoLice") == null)
            {
                XmlElement invoicePartnerDescription = racun.CreateElement("OdgovornoLice");
                invoicePartnerDescription.InnerText = fullname;
                racun.DocumentElement.AppendChild(invoicePartnerDescription);
            }
            else
            {
                racun.SelectSingleNode("//OdgovornoLice").InnerText = fullname;
            }
            return racun;
        }

        /// <summary>
        /// Same insert-or-update pattern, storing the given text unchanged in a StringToNumber
        /// element.
        /// </summary>
        public static XmlDocument AddStringToNumberNode(this XmlDocument racun, string number)
        {
            if (racun.SelectSingleNode("//StringToNumber") == null)
            {
                XmlElement invoicePartnerDescription = racun.CreateElement("StringToNumber");
                invoicePartnerDescription.InnerText = number;
                racun.DocumentElement.AppendChild(invoicePartnerDescription);
            }
            else
            {
                racun.SelectSingleNode("//StringToNumber").InnerText = number;
            }
            return racun;
        }

        /// <summary>
        /// Same insert-or-update pattern for the StringToNumberCir element, kept apart from
        /// StringToNumber so both values can sit in the document together.
        /// </summary>
        public static XmlDocument AddCirStringToNumberNode(this XmlDocument racun, string number)
        {
            if (racun.SelectSingleNode("//StringToNumberCir") == null)
            {
                XmlElement invoicePartnerDescription = racun.CreateElement("StringToNumberCir");
                invoicePartnerDescription.InnerText = number;
                racun.DocumentElement.AppendChild(invoicePartnerDescription);
            }
            else
            {
                racun.SelectSingleNode("//StringToNumberCir").InnerText = number;
            }
            return racun;
        }

        #endregion AddItem

        #region Format

        /// <summary>
        /// Formats to year-month-day, a literal T, 24-hour time with milliseconds, and a literal Z.
        /// The value is not converted to UTC first, so the Z is only text and the caller must pass
        /// a UTC time if the output has to mean UTC.
        /// </summary>
        public static string XMLTimeFormat(this DateTime time)
        {
            return time.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
        }

        #endregion

        /// <summary>
        /// Reads the JSON form of the invoice XML by fixed property paths. If a looked-up key is
        /// missing, the indexer returns null and the following ToString throws, so every element
        /// read without "?." must be present. TaxCategory is the only optional one.
        /// </summary>
        public static InvoiceViewModel FromJObjectToViewModel(this JObject jObject)
        {
            InvoiceViewModel invoiceView = new InvoiceViewModel();
            invoiceView.BrojRacuna = jObject["root"]["BrojRacuna"].ToString();
            invoiceView.MestoIzdavanja = jObject["root"]["MestoIzdavanja"].ToString();
            // An empty date element falls back to the current time. Both the fallback string and
            // the element text are parsed with the current culture, so element dates must be in a
            // form that culture accepts.
            invoiceView.DatumIzdavanja = DateTime.Parse(jObject["root"]["DatumIzdavanja"].ToString() == "" ? DateTime.Now.ToString() : jObject["root"]["DatumIzdavanja"].ToString());
            invoiceView.DatumPrometa = DateTime.Parse(jObject["root"]["DatumPrometa"].ToString() == "" ? DateTime.Now.ToString() : jObject["root"]["DatumPrometa"].ToString());
            invoiceView.Valuta = DateTime.Parse(jObject["root"]["Valuta"].ToString() == "" ? DateTime.Now.ToString() : jObject["root"]["Valuta"].ToString());
            invoiceView.UsloviPlacanja = jObject["root"]["UsloviPlacanja"].ToString();
            invoiceView.Napomena = jObject["root"]["Napomena"].ToString();

            // Dobavljac and Kupac are written into here without being created, so a new
            // InvoiceViewModel must already hold both objects.
            invoiceView.Dobavljac.Name = jObject["root"]["IzdavalacRacuna"]["Naziv"].ToString();
            invoiceView.Dobavljac.PIB = jObject["root"]["IzdavalacRacuna"]["Pib"].ToString();
            invoiceView.Dobavljac.MatNumber = jObject["root"]["IzdavalacRacuna"]["MaticniBroj"].ToString();
            invoiceView.Dobavljac.Address1 = jObject["root"]["IzdavalacRacuna"]["Adresa"]["AdresnaLinija1"].ToString();
            invoiceView.Dobavljac.Address2 = jObject["root"]["IzdavalacRacuna"]["Adresa"]["AdresnaLinija2"].ToString();
            invoiceView.Dobavljac.Address3 = jObject["root"]["IzdavalacRacuna"]["Adresa"]["AdresnaLinija3"].ToString();
            invoiceView.Dobavljac.Place = jObject["root"]["IzdavalacRacuna"]["Adresa"]["Mesto"].ToString();
            invoiceView.Dobavljac.Zip = jObject["root"]["IzdavalacRacuna"]["Adresa"]["Ptt"].ToString();
            invoiceView.Dobavljac.State = jObject["root"]["IzdavalacRacuna"]["Adresa"]["Drzava"].ToString();
            invoiceView.Dobavljac.EMail = jObject["root"]["IzdavalacRacuna"]["KontaktEmail"].ToString();
            invoiceView.Dobavljac.Phone = jObject["root"]["IzdavalacRacuna"]["KontaktTelefon"].ToString();

            // Kupac also takes SifraPartnera, which the supplier mapping above does not read.
            invoiceView.Kupac.SifraPartnera = jObject["root"]["Kupac"]["SifraPartnera"].ToString();
            invoiceView.Kupac.Name = jObject["root"]["Kupac"]["Naziv"].ToString();
            invoiceView.Kupac.PIB = jObject["root"]["Kupac"]["Pib"].ToString();
            invoiceView.Kupac.MatNumber = jObject["root"]["Kupac"]["MaticniBroj"].ToString();
            invoiceView.Kupac.Address1 = jObject["root"]["Kupac"]["Adresa"]["AdresnaLinija1"].ToString();
            invoiceView.Kupac.Address2 = jObject["root"]["Kupac"]["Adresa"]["AdresnaLinija2"].ToString();
            invoiceView.Kupac.Address3 = jObject["root"]["Kupac"]["Adresa"]["AdresnaLinija3"].ToString();
            invoiceView.Kupac.Place = jObject["root"]["Kupac"]["Adresa"]["Mesto"].ToString();
            invoiceView.Kupac.Zip = jObject["root"]["Kupac"]["Adresa"]["Ptt"].ToString();
            invoiceView.Kupac.State = jObject["root"]["Kupac"]["Adresa"]["Drzava"].ToString();
            invoiceView.Kupac.EMail = jObject["root"]["Kupac"]["KontaktEmail"].ToString();
            invoiceView.Kupac.Phone = jObject["root"]["Kupac"]["KontaktTelefon"].ToString();

            invoiceView.Stavke = new List<ItemViewModel>();
            JArray stavkeArray = new JArray();

            // The value under Stavka is re-parsed as a JSON array, so it must serialize as array
            // text for this parse to succeed.
            stavkeArray = JArray.Parse(jObject["root"]["Stavka"].ToString());

            foreach (JObject stavkaObject in stavkeArray)
            {
                ItemViewModel stavkaView = new ItemViewModel();

                // The XML carries no item key, so each line gets a fresh GUID. Parsing the same
                // document twice gives different Ids for the same lines.
                stavkaView.Id = Guid.NewGuid().ToString();
                stavkaView.RedniBroj = stavkaObject["StavkaId"].ToString();
                stavkaView.SifraArtikla = stavkaObject["SifraArtikla"].ToString();
                stavkaView.Opis = stavkaObject["Opis"].ToString();
                stavkaView.JedinicaMere = stavkaObject["JedinicaMere"].ToString();
                // An empty amount is read as "0", and all amounts are parsed with the invariant
                // culture, so "12.50" gives 12.5 whatever culture the server uses. A comma decimal
                // such as "12,50" would not parse as intended.
                stavkaView.Kolicina = decimal.Parse(stavkaObject["Kolicina"].ToString() == "" ? "0" : stavkaObject["Kolicina"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.JedinicnaCena = decimal.Parse(stavkaObject["JedinicnaCena"].ToString() == "" ? "0" : stavkaObject["JedinicnaCena"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.BrutoCena = decimal.Parse(stavkaObject["BrutoCena"].ToString() == "" ? "0" : stavkaObject["BrutoCena"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.RabatProcenat = decimal.Parse(stavkaObject["RabatProcenat"].ToString() == "" ? "0" : stavkaObject["RabatProcenat"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.RabatIznos = decimal.Parse(stavkaObject["RabatIznos"].ToString() == "" ? "0" : stavkaObject["RabatIznos"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.PoreskaOsnovica = decimal.Parse(stavkaObject["PoreskaOsnovica"].ToString() == "" ? "0" : stavkaObject["PoreskaOsnovica"].ToString(), CultureInfo.InvariantCulture);
                // The rate is parsed as a double and truncated to an int, so "20.00" gives 20 and
                // "10.5" gives 10.
                stavkaView.PoreskaStopa = (int)(double.Parse(stavkaObject["PoreskaStopa"].ToString() == "" ? "0" : stavkaObject["PoreskaStopa"].ToString(), CultureInfo.InvariantCulture));
                stavkaView.IznosPdv = decimal.Parse(stavkaObject["IznosPdv"].ToString() == "" ? "0" : stavkaObject["IznosPdv"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.Ukupno = decimal.Parse(stavkaObject["Ukupno"].ToString() == "" ? "0" : stavkaObject["Ukupno"].ToString(), CultureInfo.InvariantCulture);
                stavkaView.InternaSifraArtikla = stavkaObject["InternaSifraArtikla"].ToString();
                // The only optional item field: a missing TaxCategory leaves null instead of
                // throwing.
                stavkaView.TaxCategory = stavkaObject["TaxCategory"]?.ToString();

                invoiceView.Stavke.Add(stavkaView);
            }

            // Invoices read from this XML are always marked as Racun, while the UBL mappers below
            // mark theirs as UlazniRacun.
            invoiceView.Tip = InvoiceType_F.Racun.ToString();

            return invoiceView;
        }

        /// <summary>
        /// Maps a UBL invoice into the view model. Supplier and customer sub-objects such as
        /// EndpointID, PostalAddress and Country are dereferenced directly, so a UBL document
        /// without them throws. Only the list lookups use "?." and tolerate absence.
        /// </summary>
        public static InvoiceViewModel FromUblInvoiceTypeTypeToViewModel(this InvoiceType invoice)
        {
            InvoiceViewModel invoiceView = new InvoiceViewModel();

            invoiceView.BrojRacuna = invoice.ID;
            invoiceView.DatumIzdavanja = invoice.IssueDate;
            // The delivery date is taken only from the first Delivery entry. With none,
            // DatumPrometa keeps its default.
            if (invoice.Delivery.FirstOrDefault() != null)
            {
                invoiceView.DatumPrometa = invoice.Delivery.FirstOrDefault()?.ActualDeliveryDate;
            }


            invoiceView.Valuta = invoice.DueDate;
            // Only the first Note is kept. Any further notes are dropped.
            invoiceView.Napomena = invoice.Note?.FirstOrDefault()?.Value;

            invoiceView.Dobavljac.Name = invoice.AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name.Value;
            invoiceView.Dobavljac.PIB = invoice.AccountingSupplierParty.Party.EndpointID.Value;
            invoiceView.Dobavljac.MatNumber = invoice.AccountingSupplierParty.Party.PartyLegalEntity?.FirstOrDefault()?.CompanyID.Value;
            // The supplier's first party identification is read as its public-sector identifier
            // with the "JBKJS:" prefix removed, so "JBKJS:12345" becomes "12345". Text without the
            // prefix is kept unchanged.
            var jbkjs = invoice.AccountingSupplierParty.Party.PartyIdentification?.FirstOrDefault()?.ID.Value;
            jbkjs = jbkjs?.Replace("JBKJS:", "");
            invoiceView.Dobavljac.JBKJS = jbkjs;
            invoiceView.Dobavljac.Address1 = invoice.AccountingSupplierParty.Party.PostalAddress.StreetName.Value;
            invoiceView.Dobavljac.Address2 = invoice.AccountingSupplierParty.Party.PostalAddress.AdditionalStreetName.Value;
            invoiceView.Dobavljac.Place = invoice.AccountingSupplierParty.Party.PostalAddress.CityName;
            invoiceView.Dobavljac.Zip = invoice.AccountingSupplierParty.Party.PostalAddress.PostalZone.Value;
            invoiceView.Dobavljac.State = invoice.AccountingSupplierParty.Party.PostalAddress.Country.Name.Value;

            invoiceView.Kupac.Name = invoice.AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name.Value;
            invoiceView.Kupac.PIB = invoice.AccountingCustomerParty.Party.EndpointID.Value;
            invoiceView.Kupac.MatNumber = invoice.AccountingCustomerParty.Party.PartyLegalEntity?.FirstOrDefault()?.CompanyID.Value;
            invoiceView.Kupac.Address1 = invoice.AccountingCustomerParty.Party.PostalAddress.StreetName.Value;
            invoiceView.Kupac.Address2 = invoice.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetName.Value;
            invoiceView.Kupac.Place = invoice.AccountingCustomerParty.Party.PostalAddress.CityName;
            invoiceView.Kupac.Zip = invoice.AccountingCustomerParty.Party.PostalAddress.PostalZone.Value;
            invoiceView.Kupac.State = invoice.AccountingCustomerParty.Party.PostalAddress.Country.Name.Value;

            // Each invoice period overwrites the previous one, so the last period's first
            // description code decides DatumObracunaPDV.
            foreach (PeriodType item in invoice.InvoicePeriod)
            {
                invoiceView.DatumObracunaPDV = item.DescriptionCode?.FirstOrDefault()?.Value;
            }

            invoiceView.Stavke = new List<ItemViewModel>();

            // UBL line IDs are used both as the item Id and as its ordinal, unlike the XML path,
            // which generates GUIDs.
            foreach (var item in invoice.InvoiceLine)
            {
                ItemViewModel stavka = new ItemViewModel();
                stavka.Id = item.ID;
                stavka.RedniBroj = item.ID;

                stavka.SifraArtikla = item.Item.SellersItemIdentification.ID.Value;

                stavka.Opis = item.Item.Name.Value;
                stavka.JedinicaMere = item.InvoicedQuantity.unitCode;
                stavka.Kolicina = item.InvoicedQuantity.Value;
                stavka.JedinicnaCena = item.Price.PriceAmount.Value;
                // UBL gives a single price per line here, so the gross and unit price fields get
                // the same value.
                stavka.BrutoCena = item.Price.PriceAmount.Value;


                // If a line has several allowance/charge entries, each one overwrites the
                // previous, so only the last discount percent and amount remain. A missing amount
                // becomes 0.
                foreach (var allowance in item.AllowanceCharge)
                {
                    stavka.RabatProcenat = (decimal)allowance.MultiplierFactorNumeric;
                    stavka.RabatIznos = allowance.Amount?.Value ?? 0;
                }

                // Likewise, the last classified tax category decides the rate and category. Its
                // percent is truncated to an int, so 20.0 becomes 20.
                foreach (var single in item.Item.ClassifiedTaxCategory)
                {
                    stavka.PoreskaStopa = (int)single.Percent.Value;
                    stavka.TaxCategory  = single.ID;
                }



                // VAT is recomputed from the line's net amount rather than read from the document.
                // For example, a base of 1000 at rate 20 gives 1000 × 0.20 = 200 VAT and a total
                // of 1200. Because the rate was truncated, a 10.5 percent line would be computed
                // at 10 percent.
                stavka.PoreskaOsnovica = item.LineExtensionAmount.Value;
                stavka.IznosPdv = stavka.PoreskaOsnovica * ((decimal)stavka.PoreskaStopa / 100);
                stavka.Ukupno = stavka.PoreskaOsnovica + stavka.IznosPdv;
                invoiceView.Stavke.Add(stavka);
            }

            // Every document read through this UBL mapper is tagged as UlazniRacun.
            invoiceView.Tip = InvoiceType_F.UlazniRacun.ToString();
            return invoiceView;
        }

        /// <summary>
        /// Same mapping as FromUblInvoiceTypeToViewModel, but lines come from CreditNoteLine with
        /// CreditedQuantity. No due date is read, so Valuta stays at its default. The same direct
        /// dereferences of party and address data apply.
        /// </summary>
        public static InvoiceViewModel FromUblCreditNoteTypeToViewModel(this CreditNoteType invoice)
        {
            InvoiceViewModel invoiceView = new InvoiceViewModel();

            invoiceView.BrojRacuna = invoice.ID;
            invoiceView.DatumIzdavanja = invoice.IssueDate;
            if (invoice.Delivery.FirstOrDefault() != null)
            {
                invoiceView.DatumPrometa = invoice.Delivery.FirstOrDefault()?.ActualDeliveryDate;
            }

            invoiceView.Napomena = invoice.Note?.FirstOrDefault()?.Value;

            invoiceView.Dobavljac.Name = invoice.AccountingSupplierParty.Party.PartyName?.FirstOrDefault()?.Name.Value;
            invoiceView.Dobavljac.PIB = invoice.AccountingSupplierParty.Party.EndpointID.Value;
            invoiceView.Dobavljac.MatNumber = invoice.AccountingSupplierParty.Party.PartyLegalEntity?.FirstOrDefault()?.CompanyID.Value;
            var jbkjs = invoice.AccountingSupplierParty.Party.PartyIdentification?.FirstOrDefault()?.ID.Value;
            // The "JBKJS:" prefix is removed as in the invoice mapper, and a missing
            // identification stays null.
            jbkjs = jbkjs?.Replace("JBKJS:", "");
            invoiceView.Dobavljac.JBKJS = jbkjs;
            invoiceView.Dobavljac.Address1 = invoice.AccountingSupplierParty.Party.PostalAddress.StreetName.Value;
            invoiceView.Dobavljac.Address2 = invoice.AccountingSupplierParty.Party.PostalAddress.AdditionalStreetName.Value;
            invoiceView.Dobavljac.Place = invoice.AccountingSupplierParty.Party.PostalAddress.CityName;
            invoiceView.Dobavljac.Zip = invoice.AccountingSupplierParty.Party.PostalAddress.PostalZone.Value;
            invoiceView.Dobavljac.State = invoice.AccountingSupplierParty.Party.PostalAddress.Country.Name.Value;

            invoiceView.Kupac.Name = invoice.AccountingCustomerParty.Party.PartyName?.FirstOrDefault()?.Name.Value;
            invoiceView.Kupac.PIB = invoice.AccountingCustomerParty.Party.EndpointID.Value;
            invoiceView.Kupac.MatNumber = invoice.AccountingCustomerParty.Party.PartyLegalEntity?.FirstOrDefault()?.CompanyID.Value;
            invoiceView.Kupac.Address1 = invoice.AccountingCustomerParty.Party.PostalAddress.StreetName.Value;
            invoiceView.Kupac.Address2 = invoice.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetName.Value;
            invoiceView.Kupac.Place = invoice.AccountingCustomerParty.Party.PostalAddress.CityName;
            invoiceView.Kupac.Zip = invoice.AccountingCustomerParty.Party.PostalAddress.PostalZone.Value;
            invoiceView.Kupac.State = invoice.AccountingCustomerParty.Party.PostalAddress.Country.Name.Value;

            foreach (PeriodType item in invoice.InvoicePeriod)
            {
                invoiceView.DatumObracunaPDV = item.DescriptionCode?.FirstOrDefault()?.Value;
            }

            invoiceView.Stavke = new List<ItemViewModel>();

            foreach (var item in invoice.CreditNoteLine)
            {
                ItemViewModel stavka = new ItemViewModel();
                stavka.Id = item.ID;
                stavka.RedniBroj = item.ID;

                stavka.SifraArtikla = item.Item.SellersItemIdentification.ID.Value;

                stavka.Opis = item.Item.Name.Value;
                stavka.JedinicaMere = item.CreditedQuantity.unitCode;
                stavka.Kolicina = item.CreditedQuantity.Value;
                stavka.JedinicnaCena = item.Price.PriceAmount.Value;
                stavka.BrutoCena = item.Price.PriceAmount.Value;


                // As in the invoice mapper, the last allowance entry on a line wins, and a missing
                // amount becomes 0.
                foreach (var allowance in item.AllowanceCharge)
                {
                    stavka.RabatProcenat = (decimal)allowance.MultiplierFactorNumeric;
                    stavka.RabatIznos = allowance.Amount?.Value ?? 0;
                }

                foreach (var single in item.Item.ClassifiedTaxCategory)
                {
                    stavka.PoreskaStopa = (int)single.Percent.Value;
                    stavka.TaxCategory = single.ID;
                }



                stavka.PoreskaOsnovica = item.LineExtensionAmount.Value;
                // Same VAT derivation as for invoices: the line base times the truncated rate
                // divided by 100, added to the base to give the line total.
                stavka.IznosPdv = stavka.PoreskaOsnovica * ((decimal)stavka.PoreskaStopa / 100);
                stavka.Ukupno = stavka.PoreskaOsnovica + stavka.IznosPdv;
                invoiceView.Stavke.Add(stavka);
            }

            // Credit notes get the same UlazniRacun type as UBL invoices, so Tip alone does not
            // tell the two apart.
            invoiceView.Tip = InvoiceType_F.UlazniRacun.ToString();
            return invoiceView;
        }

    }
}
