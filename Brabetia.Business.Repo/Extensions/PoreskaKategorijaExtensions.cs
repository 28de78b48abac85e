/*
 * Converts an invoice's tax-category entries into view models for a template. The single-item
 * mapper copies the stored fields, and the list mapper adds a display number to each entry by
 * position.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System.Collections.Generic;

namespace Brabetia.Business.Repo.Extensions
{
    public static class PoreskaKategorijaExtensions
    {
        /// <summary>
        /// Parsira Lst poreske kategorije na InvoicePoreskeKategorijeViewModel
        /// </summary>
        public static List<InvoicePoreskeKategorijeViewModel> ToInvoicePoreskeKategorijeViewModelList(this List<InvoicePoreskeKategorija> listEntity)
        {
            List<InvoicePoreskeKategorijeViewModel> retVal = new List<InvoicePoreskeKategorijeViewModel>();
            // RedniBroj is the 1-based position in the input list, not a stored value: entries at
            // indexes 0, 1 and 2 get "1", "2" and "3". Reordering the input renumbers them.
            for (int i = 0; i < listEntity.Count; i++)
            {
              InvoicePoreskeKategorijeViewModel poreskaKategorija= listEntity[i].ToInvoicePoreskeKategorijeViewModel();
               
                //    Ovde je dodat atribut za ispis u template-u.
                poreskaKategorija.RedniBroj = (i+1).ToString();  
                retVal.Add(poreskaKategorija);
            }
            return retVal;
        }
    
        /// <summary>
        ///  Parsira InvoicePoreskeKategorija entitet u InvoicePoreskeKategorijeViewModel
        /// </summary>
        public static InvoicePoreskeKategorijeViewModel ToInvoicePoreskeKategorijeViewModel(this InvoicePoreskeKategorija entity)
        {

            // Leaves RedniBroj unset, because only the list method fills it in. A single converted
            // entry therefore has no display number.
            return new InvoicePoreskeKategorijeViewModel
            {
                InvoiceId = entity.InvoiceId,
                TaxCategory = entity.TaxCategory,
                SifraOsnova = entity.SifraOsnova,
                BrojOdluke = entity.BrojOdluke,
                IzuzeceText = entity.IzuzeceText
            };

        }
    }
}
