/*
 * Category repository that converts CategoryViewModel objects to and from data entities and
 * forwards each call to DataApp.Category.
 */
using System.Collections.Generic;
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System;

namespace Brabetia.Business.Repo
{
    public class CategoryRepo : GenericRepo, ICategory
    {
        public void AddToCategoryTable(CategoryViewModel _category)
        {
            DataApp.Category.AddToCategoryTable(_category.ToCategoryEntity());
        }

        /// <summary>
        /// Returns a new random Guid and stores nothing, so the caller sets it on the category
        /// before adding it.
        /// </summary>
        public Guid GenereteID()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Builds a new list by converting each entity the data layer returns, keeping that order.
        /// If no categories are stored, the list is empty.
        /// </summary>
        public List<CategoryViewModel> GetAll()
        {
            List<CategoryViewModel> temp = new List<CategoryViewModel>();
            foreach (Category category in DataApp.Category.GetAll())
            {
                temp.Add(category.ToCategoryViewModel());
            }
            return temp;
        }

        public CategoryViewModel GetCategoryById(string categoryID)
        {
            return DataApp.Category.GetCategoryById(categoryID).ToCategoryViewModel();
        }
    }
}
