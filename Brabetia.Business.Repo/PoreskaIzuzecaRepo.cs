/*
 * Reads lists from the data layer's PoreskaIzuzeca store, either all of them or filtered by
 * category id, and converts them to PoreskoIzuzeceViewModel lists.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using System;
using System.Collections.Generic;

namespace Brabetia.Business.Repo
{
    public class PoreskaIzuzecaRepo : GenericRepo, IPoreskaIzuzeca
    {
        public List<PoreskoIzuzeceViewModel> GetList()
        {
            try
            {
                var listaPIUse = DataApp.PoreskaIzuzeca.GetList();
                return listaPIUse.ToPoreskaIzuzecaViewModelList();
            }
            catch (Exception ex)
            {
                // Any error is logged and null is returned instead of an empty list, so callers
                // must check for null before iterating.
                Log.LogToFile(ex);
                return null;
            }
        }

        public List<PoreskoIzuzeceViewModel> GetListByCategoryId(string selektovanaKategorija)
        {
            try
            {
                var listaPIUse = DataApp.PoreskaIzuzeca.GetListByCategoryId(selektovanaKategorija);
                return listaPIUse.ToPoreskaIzuzecaViewModelList();
            }
            catch (Exception ex)
            {
                // Follows the same null-on-error rule as GetList.
                Log.LogToFile(ex);
                return null;
            }
        }
    }
}
