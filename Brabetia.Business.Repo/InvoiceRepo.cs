/*
 * Business-layer repository for invoices that converts view models to entities for DataApp storage
 * and back, and also renders invoices as documents. Saving writes the invoice header and then its
 * items, tax categories, attachments and advance invoices. Reading rebuilds a view model from
 * several DataApp lookups. For output, ToTransportRacun builds a DigitalnaFaktura.Transport.Racun,
 * ConvertInvoiceObjectToXML turns it into XML under a root element, TransformXMLToHTML applies an
 * XSLT file and fills title placeholders, CSSCreate injects stylesheets and the logo, and
 * GeneratePDF renders that HTML as an A4 PDF. XmlToInvoiceViewModel reads such XML back into a
 * view model.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using DigitalnaFaktura.Transport;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace Brabetia.Business.Repo
{
    internal class InvoiceRepo : GenericRepo, IInvoice
    {
        /// <summary>
        /// Writes the header row before its children and changes the passed view models: each item,
        /// attachment and advance invoice gets _invoice.Id written into it before its insert, so
        /// the caller's objects end up linked to this invoice. Tax categories are inserted as
        /// given, and their invoice link is not set here.
        /// </summary>
        public void AddToInvoice(InvoiceViewModel _invoice)
        {
            DataApp.Invoice.AddToInvoiceTable(_invoice.ToInvoiceEntity());

            foreach (ItemViewModel item in _invoice.Stavke)
            {
                item.IdInvoice = _invoice.Id;
                DataApp.Item.AddToItemTable(item.ToItemEntity());
            }

            foreach (InvoicePoreskeKategorijeViewModel pk in _invoice.PoreskeKategorije)
            {
                DataApp.PoreskaKategorija.AddToPoreskaKategorijaTable(pk.ToPoreskaKategorijaEntity());
            }

            foreach (PrilogViewModel pr in _invoice.Prilozi)
            {
                pr.InvoiceId = _invoice.Id;
                DataApp.Prilog.AddToInvoiceAttachmentTable(pr.ToInvoiceAttachmentEntity());
            }
            foreach (ViewModel.AvansniRacun ar in _invoice.AvansniRacun)
            {
                ar.InvoiceId = _invoice.Id;
                DataApp.AvansniRacun.AddToInvoicePreinvoiceTable(ar);
            }
        }

        public void UpdateSaleInvoiceStatus(string salesinvoiceId, string noviStatus, string statusDateTim, string ceoStatus)
        {
            DataApp.Invoice.UpdateSaleInvoiceStatus(salesinvoiceId, noviStatus, statusDateTim, ceoStatus);
        }

        public void UpdatePurchaseInvoiceStatus(string purchaseinvoiceId, string noviStatus, string statusDateTim)
        {
            DataApp.Invoice.UpdatePurchaseInvoiceStatus(purchaseinvoiceId, noviStatus, statusDateTim);
        }

        public void UpdateInvoice(InvoiceViewModel _invoice)
        {
            DataApp.Invoice.UpdateInvoice(_invoice.ToInvoiceEntity());
        }

        public void UpdateInvoiceStatus(InvoiceViewModel _invoice)
        {
            DataApp.Invoice.UpdateInvoiceStatus(_invoice.ToInvoiceEntity());
        }

        public bool DeleteInvoice(InvoiceViewModel _invoice)
        {
            return DataApp.Invoice.DeleteInvoice(_invoice.ToInvoiceEntity());
        }

        /// <summary>
        /// Returns null when no invoice has the id. Otherwise it assembles a full view model from
        /// five further lookups: partner, items, tax categories, advance invoices and attachments.
        /// </summary>
        public InvoiceViewModel GetInvoiceById(string invoiceID)
        {
            Invoice invoice = DataApp.Invoice.GetInvoiceById(invoiceID);
            if (invoice == null)
            {
                return null;
            }
            InvoiceViewModel ivm = invoice.ToInvoiceViewModel();
            // The chained assignment stores one partner view model object, built from the
            // invoice's IdPartner, in both Dobavljac and Kupac.
            ivm.Dobavljac = ivm.Kupac = DataApp.Partner.GetPartnerById(invoice.IdPartner).ToPartnerViewModel();
            ivm.Stavke = DataApp.Item.GetItemByInvoiceId(invoice.Id).ToItemViewModelList();
            ivm.PoreskeKategorije = DataApp.Invoice.GetPoreskeKategorijeByInvoiceId(invoice.Id).ToInvoicePoreskeKategorijeViewModelList();
            // Advance invoices are assigned without a conversion call, just as AddToInvoice stores
            // these view models directly.
            ivm.AvansniRacun = DataApp.Invoice.GetAvansniRacunByInvoiceId(invoice.Id);
            ivm.Prilozi = DataApp.Prilog.GetPriloziByInvoiceId(invoice.Id).ToPrilogViewModelList();
            return ivm;
        }


        /// <summary>
        /// Lighter than GetInvoiceById: each invoice gets only its partner (as Dobavljac) and its
        /// items. Kupac, tax categories, attachments and advance invoices stay as the entity
        /// conversion left them. Each invoice costs two extra lookups, so a partner with n invoices
        /// means 2n+1 data calls.
        /// </summary>
        public List<InvoiceViewModel> GetInvoiceByPartnerId(string partnerID)
        {
            List<InvoiceViewModel> returnList = new List<InvoiceViewModel>();
            foreach (Invoice invoice in DataApp.Invoice.GetInvoiceByPartnerId(partnerID))
            {
                InvoiceViewModel ivm = invoice.ToInvoiceViewModel();
                ivm.Dobavljac = DataApp.Partner.GetPartnerById(invoice.IdPartner).ToPartnerViewModel();
                ivm.Stavke = DataApp.Item.GetItemByInvoiceId(invoice.Id).ToItemViewModelList();
                returnList.Add(ivm);
            }
            return returnList;
        }


        /// <summary>
        /// Loads the same partial data as GetInvoiceByPartnerId, and leaves all filtering to
        /// DataApp.Invoice.GetInvoiceBySearch.
        /// </summary>
        public List<InvoiceViewModel> GetInvoiceBySearch(InvoiceSearchViewModel searchvm)
        {
            List<InvoiceViewModel> invoiceViewModels = new List<InvoiceViewModel>();

            foreach (Invoice invoice in DataApp.Invoice.GetInvoiceBySearch(searchvm))
            {
                InvoiceViewModel ivm = invoice.ToInvoiceViewModel();
                ivm.Dobavljac = DataApp.Partner.GetPartnerById(invoice.IdPartner).ToPartnerViewModel();
                ivm.Stavke = DataApp.Item.GetItemByInvoiceId(invoice.Id).ToItemViewModelList();
                invoiceViewModels.Add(ivm);
            }
            return invoiceViewModels;
        }

        /// <summary>
        /// Adds tax categories to the partner and items, which makes three extra lookups per
        /// invoice; attachments and advance invoices are not loaded.
        /// </summary>
        public List<InvoiceViewModel> GetInvoiceList()
        {
            List<InvoiceViewModel> invoiceViewModels = new List<InvoiceViewModel>();

            foreach (Invoice invoice in DataApp.Invoice.GetInvoiceList())
            {
                InvoiceViewModel ivm = invoice.ToInvoiceViewModel();
                ivm.Dobavljac = DataApp.Partner.GetPartnerById(invoice.IdPartner).ToPartnerViewModel();
                ivm.Stavke = DataApp.Item.GetItemByInvoiceId(invoice.Id).ToItemViewModelList();
                ivm.PoreskeKategorije = DataApp.Invoice.GetPoreskeKategorijeByInvoiceId(invoice.Id).ToInvoicePoreskeKategorijeViewModelList();
                invoiceViewModels.Add(ivm);
            }
            return invoiceViewModels;
        }




        /// <summary>
        /// Wraps the serialized JSON under a single root property because Json.NET's
        /// DeserializeXmlNode needs exactly one top-level property to form the document element.
        /// List properties become repeated elements, so each item ends up as a root/Stavka element,
        /// which is the path XmlToInvoiceViewModel looks for.
        /// </summary>
        public XmlDocument ConvertInvoiceObjectToXML(DigitalnaFaktura.Transport.Racun racun)
        {
            string json = JsonConvert.SerializeObject(racun, Newtonsoft.Json.Formatting.Indented);
            JObject jo = new JObject();
            jo.Add("root", JObject.Parse(json));
            return JsonConvert.DeserializeXmlNode(jo.ToString());
        }

        /// <summary>
        /// xsltString is a file path relative to the application base directory, not XSLT text.
        /// After the transform, the title placeholders in the output are replaced with Latin and
        /// Cyrillic titles in upper and lower case.
        /// </summary>
        public string TransformXMLToHTML(XmlDocument inputXml, string xsltString, string invoiceType)
        {
            XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
            xslCompiledTransform.Load(Path.Combine(AppContext.BaseDirectory, xsltString));
            StringBuilder htmlOutput = new StringBuilder();
            TextWriter stringWriter = new StringWriter(htmlOutput);
            XmlReader xmlReader = new XmlNodeReader(inputXml);
            xslCompiledTransform.Transform(xmlReader, null, stringWriter);
            string returnData = htmlOutput.ToString();
            // Only an exact match with the Preracun enum name selects the PREDRAČUN titles. Any
            // other value, null included, gets the RAČUN titles.
            if (invoiceType == InvoiceType_F.Preracun.ToString())
            {
                returnData = returnData.Replace("[/naslovVeliko/]", "PREDRAČUN");
                returnData = returnData.Replace("[/naslovMalo/]", "predračun");
                returnData = returnData.Replace("[/naslovVelikoCir/]", "ПРЕДРАЧУН");
                returnData = returnData.Replace("[/naslovMaloCir/]", "предрачун");
            }
            else
            {
                returnData = returnData.Replace("[/naslovVeliko/]", "RAČUN");
                returnData = returnData.Replace("[/naslovMalo/]", "račun");
                returnData = returnData.Replace("[/naslovVelikoCir/]", "РАЧУН");
                returnData = returnData.Replace("[/naslovMaloCir/]", "рачун");
            }

            return CSSCreate(returnData);
        }

        /// <summary>
        /// data is the HTML produced by TransformXMLToHTML. The A4 size is backed by explicit 210
        /// by 297 page dimensions, which is A4 in millimetres, with margins of 10 at the top, 20 at
        /// the bottom and none at the sides.
        /// </summary>
        public byte[] GeneratePDF(string data)
        {
            HtmlToPdfConverter htmlToPdfConverter = new HtmlToPdfConverter();
            htmlToPdfConverter.Size = PageSize.A4;
            htmlToPdfConverter.PageWidth = 210;
            htmlToPdfConverter.PageHeight = 297;
            htmlToPdfConverter.Margins.Bottom = 20;
            htmlToPdfConverter.Margins.Top = 10;
            htmlToPdfConverter.Margins.Left = 0;
            htmlToPdfConverter.Margins.Right = 0;
            htmlToPdfConverter.Orientation = PageOrientation.Portrait;

            MemoryStream newFile = new MemoryStream();
            // The null argument means no cover page. ToArray returns the whole buffer whatever the
            // stream position is.
            htmlToPdfConverter.GeneratePdf(data, null, newFile);
            return newFile.ToArray();
        }


        public bool CheckInvoiceNumberExist(string invoiceNumber, string invoiceType)
        {
            return DataApp.Invoice.CheckInvoiceNumberExist(invoiceNumber, invoiceType);
        }

        public bool CheckInvoiceEIdExist(string eId)
        {
            return DataApp.Invoice.CheckInvoiceEIdExist(eId);
        }

        /// <summary>
        /// Returns a new random GUID on each call; nothing is stored here.
        /// </summary>
        public Guid GenereteID()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// The document needs a root element with at least one Stavka child, or SelectSingleNode
        /// returns null and the append fails. The json namespace declared on the root lets
        /// json:Array resolve. With that attribute on the first Stavka, Json.NET converts Stavka to
        /// an array even for a single item, which would otherwise become an object.
        /// </summary>
        public InvoiceViewModel XmlToInvoiceViewModel(XmlDocument doc)
        {
            doc.DocumentElement.SetAttribute("xmlns:json", "http://james.newtonking.com/projects/json");
            XmlNode node = doc.SelectSingleNode("root/Stavka");
            XmlAttribute newAtt = doc.CreateAttribute("json:Array", "http://james.newtonking.com/projects/json");
            newAtt.Value = "true";
            node.Attributes.Append(newAtt);
            return InvoiceExtension.XmlInvoceToViewModel(doc);
        }

        /// <summary>
        /// Builds the transport invoice from three sources: invoice fields and child lists from
        /// _racun, issuer data from _izdavalac and buyer data from _kupac. The currency is fixed to
        /// RSD. The PDV specification is not copied; it is recomputed from the items.
        /// </summary>
        public Racun ToTransportRacun(InvoiceViewModel _racun, FirmViewModel _izdavalac, PartnerViewModel _kupac)
        {
            Racun newRacun = new Racun();
            newRacun.IzdavalacRacuna = new DigitalnaFaktura.Transport.Obveznik();
            newRacun.Kupac = new Kupac();

            newRacun.Stavka = new List<Stavka>();
            newRacun.PdvSpecifikacija = new PdvSpecifikacija();
            newRacun.PdvSpecifikacija.PdvSpecifikacijaStavke = new List<PdvSpecifikacijaStavka>();
            newRacun.CurrencyId = "RSD";
            newRacun.BrPonude = _racun.BrPonude;
            newRacun.DokTip = _racun.DokTip;
            newRacun.DokTipTitle = _racun.DokTipTitle;
            newRacun.DokTipTitleCir = _racun.DokTipTitleCir;
            newRacun.UkupnoBezPdv = _racun.UkupnoBezPdv;
            newRacun.UkupnoAvansaOsnovica = _racun.UkupnoAvansaOsnovica;
            newRacun.UkupnoAvansaPDV = _racun.UkupnoAvansaPDV;
            // Attachments, advance invoices and PDV categories are added to lists that this method
            // does not create, so it relies on a new Racun already holding them.
            foreach (PrilogViewModel prilog in _racun.Prilozi)
            {
                Attachment attachment = new Attachment();
                attachment.Id = prilog.Id;
                attachment.InvoiceId = prilog.InvoiceId;
                attachment.FileName = prilog.FileName;
                attachment.File = prilog.File;
                attachment.MimeType = prilog.MimeType;
                newRacun.Attachments.Add(attachment);
            }
            foreach (ViewModel.AvansniRacun ar in _racun.AvansniRacun)
            {
                DigitalnaFaktura.Transport.AvansniRacun aRacun = new DigitalnaFaktura.Transport.AvansniRacun();
                aRacun.InvoiceId = ar.InvoiceId;
                aRacun.BrojRacuna = ar.BrojRacuna;
                aRacun.S20 = ar.S20;
                aRacun.PdvS20Iznos = ar.PdvS20Iznos;
                aRacun.S10 = ar.S10;
                aRacun.PdvS10Iznos = ar.PdvS10Iznos;
                aRacun.AEIznos = ar.AEIznos;
                aRacun.OIznos = ar.OIznos;
                aRacun.EIznos = ar.EIznos;
                aRacun.RIznos = ar.RIznos;
                aRacun.ZIznos = ar.ZIznos;
                aRacun.SSIznos = ar.SSIznos;
                aRacun.OEIznos = ar.OEIznos;
                aRacun.NIznos = ar.NIznos;
                aRacun.Datum = ar.Datum;
                newRacun.AvansniRacun.Add(aRacun);
            }
            newRacun.IzdavalacRacuna.Naziv = _izdavalac.Name;
            newRacun.IzdavalacRacuna.Pib = _izdavalac.PIB;
            newRacun.IzdavalacRacuna.MaticniBroj = _izdavalac.MatNumber;
            newRacun.IzdavalacRacuna.KontaktEmail = _izdavalac.EMail;
            newRacun.IzdavalacRacuna.KontaktTelefon = _izdavalac.Phone;
            newRacun.IzdavalacRacuna.TekuciRacun = _izdavalac.SelectedTekRacun;
            newRacun.IzdavalacRacuna.Adresa = new DigitalnaFaktura.Transport.Adresa();
            newRacun.IzdavalacRacuna.Adresa.AdresnaLinija1 = _izdavalac.Address1;
            newRacun.IzdavalacRacuna.Adresa.AdresnaLinija2 = _izdavalac.Address2;
            newRacun.IzdavalacRacuna.Adresa.AdresnaLinija3 = _izdavalac.Address3;
            newRacun.IzdavalacRacuna.Adresa.Ptt = _izdavalac.Zip;
            newRacun.IzdavalacRacuna.Adresa.Mesto = _izdavalac.Place;
            newRacun.IzdavalacRacuna.Adresa.Drzava = _izdavalac.State;

            newRacun.Kupac.SifraPartnera = _kupac.SifraPartnera;
            newRacun.Kupac.Naziv = _kupac.Name;
            newRacun.Kupac.Pib = _kupac.PIB;
            newRacun.Kupac.MaticniBroj = _kupac.MatNumber;
            newRacun.Kupac.KontaktEmail = _kupac.EMail;
            newRacun.Kupac.KontaktTelefon = _kupac.Phone;
            newRacun.Kupac.Adresa = new DigitalnaFaktura.Transport.Adresa();
            newRacun.Kupac.Adresa.AdresnaLinija1 = _kupac.Address1;
            newRacun.Kupac.Adresa.AdresnaLinija2 = _kupac.Address2;
            newRacun.Kupac.Adresa.AdresnaLinija3 = _kupac.Address3;
            newRacun.Kupac.Adresa.Ptt = _kupac.Zip;
            newRacun.Kupac.Adresa.Mesto = _kupac.Place;
            newRacun.Kupac.Adresa.Drzava = _kupac.State;
            newRacun.Kupac.JBKJS = _kupac.JBKJS;
            newRacun.Kupac.TekuciRacun = _kupac.TekuciRacun;
            newRacun.Kupac.BudzetskiKorisnik = _kupac.BudzetskiKorisnik;

            foreach (InvoicePoreskeKategorijeViewModel riv in _racun.PoreskeKategorije)
            {
                PdvKategorija pk = new PdvKategorija();
                pk.TaxCategory = riv.TaxCategory;
                pk.SifraOsnova = riv.SifraOsnova;
                pk.BrojOdluke = riv.BrojOdluke;
                pk.IzuzeceText = riv.IzuzeceText;
                newRacun.PdvKategorije.Add(pk);
            }

            // StavkaId takes the item's ordinal RedniBroj rather than its stored id.
            foreach (ItemViewModel rivm in _racun.Stavke)
            {
                Stavka st = new Stavka();
                st.StavkaId = rivm.RedniBroj;
                st.SifraArtikla = rivm.SifraArtikla;
                st.Opis = rivm.Opis;
                st.JedinicaMere = rivm.JedinicaMere;
                st.JedinicaMereTitle = rivm.JedinicaMereName;
                st.Kolicina = rivm.Kolicina;
                st.JedinicnaCena = rivm.JedinicnaCena;
                st.BrutoCena = rivm.BrutoCena;
                st.RabatProcenat = rivm.RabatProcenat;
                st.RabatIznos = rivm.RabatIznos;
                st.PoreskaOsnovica = rivm.PoreskaOsnovica; //Osnovica 
                st.PoreskaStopa = (decimal)rivm.PoreskaStopa;
                st.IznosPdv = rivm.IznosPdv;
                st.Ukupno = rivm.Ukupno;
                st.TaxCategory = rivm.TaxCategory;
                newRacun.Stavka.Add(st);
            }

            // Setvanje PDV obacune
            var sumed = from t in newRacun.Stavka
                        group t by t.PoreskaStopa into grp
                        select new
                        {
                            PoreskaStopa = grp.Key,
                            PdvOsnov = grp.Sum(t => t.IznosPdv),
                            SumOsnov = grp.Sum(t => t.PoreskaOsnovica),
                        };
            // Produces one specification row per distinct tax rate, in order of first appearance,
            // summing item VAT into PdvNaOsnovicu and item bases into PoreskaOsnovica. Example:
            // three items at rate 20 with base 100 and VAT 20, at rate 20 with base 50 and VAT 10,
            // and at rate 10 with base 30 and VAT 3 give two rows: rate 20 with base 150 and VAT
            // 30, then rate 10 with base 30 and VAT 3.
            foreach (var Ps in sumed)
            {
                PdvSpecifikacijaStavka pdv = new PdvSpecifikacijaStavka();
                pdv.PoreskaStopa = Ps.PoreskaStopa;
                pdv.PdvNaOsnovicu = Ps.PdvOsnov;
                pdv.PoreskaOsnovica = Ps.SumOsnov;
                newRacun.PdvSpecifikacija.PdvSpecifikacijaStavke.Add(pdv);
            }
            newRacun.BrojRacuna = _racun.BrojRacuna;
            newRacun.UsloviPlacanja = _racun.UsloviPlacanja;
            // DatumIzdavanja, DatumPrometa and Valuta must all be set, because .Value on an empty
            // nullable throws InvalidOperationException. DatumObracunaPDV is copied without
            // formatting.
            newRacun.DatumIzdavanja = _racun.DatumIzdavanja.Value.XMLTimeFormat();
            newRacun.DatumPrometa = _racun.DatumPrometa.Value.XMLTimeFormat();
            newRacun.Valuta = _racun.Valuta.Value.XMLTimeFormat();
            newRacun.DatumObracunaPDV = _racun.DatumObracunaPDV;
            newRacun.MestoIzdavanja = _racun.MestoIzdavanja;
            newRacun.Napomena = _racun.Napomena;

            // The responsible person comes from the issuing firm's author name fields.
            newRacun.OdgovornoLice = new OdgovornoLice();
            newRacun.OdgovornoLice.Ime = _izdavalac.AutorName;
            newRacun.OdgovornoLice.Prezime = _izdavalac.AutorLastname;

            return newRacun;
        }

        public bool UpdateDatumIzdavanja(string id)
        {
            return DataApp.Invoice.UpdateDatumIzdavanja(id);
        }

        /// <summary>
        /// Despite its name, xmlData holds the HTML from the XSLT transform. The SelectedScreen
        /// setting chooses the template stylesheet, and the Bootstrap stylesheet is appended after
        /// it. Both files are read from the executing assembly's directory on every call.
        /// </summary>
        private string CSSCreate(string xmlData)
        {
            string _basePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            string path = System.IO.Path.Combine(_basePath, Resources.GetSablonCSS(DataApp.Settings.GetSettingsValue("SelectedScreen").SettingsValue
                ));
            string pathBootstrap = System.IO.Path.Combine(_basePath, Resources.BootstrapCSS);

            var cssString = System.IO.File.ReadAllText(path);
            var bootstrapString = System.IO.File.ReadAllText(pathBootstrap);
            cssString += bootstrapString;
            var outputData = xmlData;
            var logo = DataApp.Settings.GetSettingsValue("Logo").SettingsValue;
            // The combined CSS goes just before the first closing style tag, so the HTML must
            // contain one. Without it, IndexOf returns -1 and Insert throws
            // ArgumentOutOfRangeException.
            int indexCss = outputData.IndexOf("</style>");
            outputData = outputData.Insert(indexCss, cssString);
            // The Logo setting is inserted as raw markup just before the first logo-wrapper
            // marker, and the Replace below then removes every marker. The first marker is thus
            // replaced by the logo and any others disappear: class="logo-wrapper" becomes
            // class="X" for a logo value X. With no logo, the markers are simply removed.
            if (!string.IsNullOrWhiteSpace(logo))
            {
                int index = outputData.IndexOf("logo-wrapper");
                if (index != -1)
                {
                    outputData = outputData.Insert(index, logo);
                }
            }
            outputData = outputData.Replace("logo-wrapper", string.Empty);
            return outputData;
        }
    }
}
