/*
 * Builds an InvoicePoreskeKategorija entity from its view model by copying the invoice link, tax
 * category, basis code, decision number and exemption text. The display RedniBroj is not carried
 * over.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class PoreskaKategorijaExtension
    {
        public static InvoicePoreskeKategorija ToPoreskaKategorijaEntity(this InvoicePoreskeKategorijeViewModel itemView)
        {
            return new InvoicePoreskeKategorija
            {
                InvoiceId = itemView.InvoiceId,
                TaxCategory = itemView.TaxCategory,
                SifraOsnova = itemView.SifraOsnova,
                BrojOdluke = itemView.BrojOdluke,
                IzuzeceText = itemView.IzuzeceText
            };
        }
    }
}
