/*
 * Turns tax exemption entities (PoreskaIzuzeca) into PoreskoIzuzeceViewModel objects, singly or as
 * a list. The conversion is one-way, from entity to view model. The list method maps each element
 * through the single-item method and keeps the input order.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System.Collections.Generic;

namespace Brabetia.Business.Repo.Extensions
{
    public static class PoreskaIzuzecaExtensions
    {
        public static List<PoreskoIzuzeceViewModel> ToPoreskaIzuzecaViewModelList(this List<PoreskaIzuzeca> poreskaIzuzecaList)
        {
            // An empty input gives an empty list, and a null input throws on ForEach.
            List<PoreskoIzuzeceViewModel> retVal = new List<PoreskoIzuzeceViewModel>();
            poreskaIzuzecaList.ForEach(ent =>
            {
                retVal.Add(ent.ToPoreskaIzuzecaViewModel());
            });
            return retVal;
        }
        /// <summary>
        /// Parsira PoreskaIzuzeca entitet u PoreskoIzuzeceViewModel
        /// </summary>
        public static PoreskoIzuzeceViewModel ToPoreskaIzuzecaViewModel(this PoreskaIzuzeca entity)
        {
            // ActiveFrom and ActiveTo are only copied, and no filtering by validity period happens
            // here, so exemptions outside their active range are returned as well.
            return new PoreskoIzuzeceViewModel
            {
                ReasonId = entity.ReasonId,
                Key = entity.Key,
                Law = entity.Law,
                Article = entity.Article,
                Paragraph = entity.Paragraph,
                Point = entity.Point,
                Subpoint = entity.Subpoint,
                Text = entity.Text,
                FreeFormNote = entity.FreeFormNote,
                ActiveFrom = entity.ActiveFrom,
                ActiveTo = entity.ActiveTo,
                Category = entity.Category
            };
        }
    }
}
