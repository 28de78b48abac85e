/*
 * Models an invoice with its partners, ItemViewModel lines, AvansniRacun entries, tax-category
 * rows and files. Its totals are never stored: each read re-sums Stavke or AvansniRacun. TaxTotal
 * groups the "S" items by PoreskaStopa into subtotals that drive UkupanPDV and UkupanIznos.
 */
using Brabetia.Data.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brabetia.Business.ViewModel
{
    public class InvoiceViewModel
    {
        /// <summary>
        /// Lists and partners start non-null because the summing properties throw if Stavke or
        /// AvansniRacun is null.
        /// </summary>
        public InvoiceViewModel()
        {
            Stavke = new List<ItemViewModel>();
            Dobavljac = new PartnerViewModel();
            Kupac = new PartnerViewModel();
            PoreskeKategorije = new List<InvoicePoreskeKategorijeViewModel>();
            AvansniRacun = new List<AvansniRacun>();
            Prilozi = new List<PrilogViewModel>();
        }

        public string Id { get; set; }
        public string InvoiceId { get; set; }
        public string SalesInvoiceId { get; set; }
        public string PurchaseInvoiceId { get; set; }
        public string BrojRacuna { get; set; }
        public string UsloviPlacanja { get; set; }
        public DateTime? DatumIzdavanja { get; set; }
        public DateTime? DatumPrometa { get; set; }
        public DateTime? DatumSlanja { get; set; }
        public string MestoIzdavanja { get; set; }
        public DateTime? Valuta { get; set; }
        public string Napomena { get; set; }
        public PartnerViewModel Dobavljac { get; set; }
        public PartnerViewModel Kupac { get; set; }
        public string Tip { get; set; }
        public string PredracunId { get; set; }
        public string DatumObracunaPDV { get; set; }

        public InvoiceStatus InvoiceStatus { get; set; }

        /// <summary>
        /// Counts every item's base whatever its TaxCategory. For example, S bases 100 and 50 plus
        /// 30 in another category give 180.
        /// </summary>
        public decimal UkupnoBezPdv => Stavke.Sum(a => a.PoreskaOsnovica);

        public List<ItemViewModel> Stavke { get; set; }

        public decimal UkupanPDV => TaxTotal.UkupanIznosPdv;
        /// <summary>
        /// Continuing the example, PDV of 20 and 10 on those S items makes the result 180 + 30 =
        /// 210.
        /// </summary>
        public decimal UkupanIznos => UkupnoBezPdv + TaxTotal.UkupanIznosPdv;

        public decimal UkupnoAvansa => AvansniRacun.Sum(a => a.Ukupno);
        public decimal UkupnoAvansaOsnovica => AvansniRacun.Sum(a => a.UkupnoBezPDV);
        public decimal UkupnoAvansaPDV => AvansniRacun.Sum(a => a.PdvS20Iznos) + AvansniRacun.Sum(a => a.PdvS10Iznos);

        public List<InvoicePoreskeKategorijeViewModel> PoreskeKategorije { get; set; }
        public List<AvansniRacun> AvansniRacun { get; set; }
        public List<PrilogViewModel> Prilozi { get; set; }

        public string BrPonude { get; set; }
        public string EFakStatus { get; set; }
        public string EFakStatusDatum { get; set; }

        public string DokTip { get; set; }
        public string DokTipTitle { get; set; }
        public string DokTipTitleCir { get; set; }
        /// <summary>
        /// A new TaxTotal is built on every get, so edits made to the returned object never reach
        /// the invoice.
        /// </summary>
        public TaxTotal TaxTotal {
            get {
                TaxTotal taxTotal = new TaxTotal();
                List<ItemViewModel> taxStavke = Stavke.Where(a => a.TaxCategory == "S").ToList();
                // Groups follow the order in which each rate first appears and are never empty, so
                // FirstOrDefault never yields null and Id is always "S".
                taxStavke.GroupBy(a => a.PoreskaStopa).ToList().ForEach(grupa =>
                {
                    TaxCategory taxCategory = new TaxCategory();
                    taxCategory.Id = grupa.FirstOrDefault().TaxCategory;
                    taxCategory.PoreskaStopa = grupa.FirstOrDefault().PoreskaStopa;
                    taxCategory.PoreskaOsnovica = grupa.Sum(a => a.PoreskaOsnovica);
                    taxCategory.IznosPdv = grupa.Sum(a => a.IznosPdv);
                    taxTotal.TaxSubTotal.Add(taxCategory);
                });
                return taxTotal;
            }
            }

        /// <summary>
        /// Shallow copy: the clone shares Stavke, both partners and the other lists with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    /// <summary>
    /// UkupanIznosPdv below is 0 when TaxSubTotal is empty.
    /// </summary>
    public class TaxTotal
    {
        public List<TaxCategory> TaxSubTotal { get; set; } = new List<TaxCategory>();
        public decimal UkupanIznosPdv => TaxSubTotal.Sum(a => a.IznosPdv);
    }
    public class TaxCategory
    {
        public string Id { get; set; }
        public decimal PoreskaOsnovica { get; set; }
        public decimal PoreskaStopa { get; set; }
        public decimal IznosPdv { get; set; }
    }

}
