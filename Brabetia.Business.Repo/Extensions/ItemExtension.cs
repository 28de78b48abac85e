/*
 * Converts invoice line items between the Item entity and ItemViewModel, field by field, in both
 * directions. A list helper maps each entity through ToItemViewModel. Both single-item mappers
 * copy the same seventeen properties, including Id and IdInvoice, so a round trip keeps an item
 * tied to its invoice.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System.Collections.Generic;

namespace Brabetia.Business.Repo.Extensions
{
    public static class ItemExtension
    {
        /// <summary>
        /// No amount is recomputed: PoreskaOsnovica, IznosPdv and Ukupno are copied as given, so
        /// the entity holds whatever totals the view model carried, consistent or not.
        /// </summary>
        public static Item ToItemEntity(this ItemViewModel itemView)
        {
            return new Item
            {
                Id = itemView.Id,
                RedniBroj = itemView.RedniBroj,
                IdInvoice = itemView.IdInvoice,
                SifraArtikla = itemView.SifraArtikla,
                PoreskaOsnovica = itemView.PoreskaOsnovica,
                BrutoCena = itemView.BrutoCena,
                Opis = itemView.Opis,
                JedinicaMere = itemView.JedinicaMere,
                Kolicina = itemView.Kolicina,
                RabatProcenat = itemView.RabatProcenat,
                RabatIznos = itemView.RabatIznos,
                PoreskaStopa = itemView.PoreskaStopa,
                IznosPdv = itemView.IznosPdv,
                Ukupno = itemView.Ukupno,
                InternaSifraArtikla = itemView.InternaSifraArtikla,
                JedinicnaCena = itemView.JedinicnaCena,
                TaxCategory = itemView.TaxCategory

            };
        }
        /// <summary>
        /// Output keeps the input order, one view model per entity. An empty list yields an empty
        /// list, and a null list throws because ForEach is called on it.
        /// </summary>
        public static List<ItemViewModel> ToItemViewModelList(this List<Item> listEntity)
        {

            List<ItemViewModel> retVal = new List<ItemViewModel>();
            listEntity.ForEach(ent =>
            {
                retVal.Add(ent.ToItemViewModel());
            });
            return retVal;
        }
        /// <summary>
        /// A property added to Item or ItemViewModel must be added here and in ToItemEntity,
        /// otherwise it is silently dropped in that direction.
        /// </summary>
        public static ItemViewModel ToItemViewModel(this Item itemEntity)
        {
            return new ItemViewModel
            {
                Id = itemEntity.Id,
                RedniBroj = itemEntity.RedniBroj,
                IdInvoice = itemEntity.IdInvoice,
                SifraArtikla = itemEntity.SifraArtikla,
                PoreskaOsnovica = itemEntity.PoreskaOsnovica,
                BrutoCena = itemEntity.BrutoCena,
                Opis = itemEntity.Opis,
                JedinicaMere = itemEntity.JedinicaMere,
                Kolicina = itemEntity.Kolicina,
                RabatProcenat = itemEntity.RabatProcenat,
                RabatIznos = itemEntity.RabatIznos,
                PoreskaStopa = itemEntity.PoreskaStopa,
                IznosPdv = itemEntity.IznosPdv,
                Ukupno = itemEntity.Ukupno,
                InternaSifraArtikla = itemEntity.InternaSifraArtikla,
                JedinicnaCena = itemEntity.JedinicnaCena,
                TaxCategory = itemEntity.TaxCategory

            };
        }
    }
}
