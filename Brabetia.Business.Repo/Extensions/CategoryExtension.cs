/*
 * Maps Category to CategoryViewModel and back by copying Id and Value. ProductRepo uses the
 * forward mapping to attach a category to each product it loads.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class CategoryExtension
    {
        public static CategoryViewModel ToCategoryViewModel(this Category _categoryEntity) => new CategoryViewModel
        {
            Id = _categoryEntity.Id,
            Value = _categoryEntity.Value
        };

        public static Category ToCategoryEntity(this CategoryViewModel _categoryView) => new Category
        {
            Id = _categoryView.Id,
            Value = _categoryView.Value
        };
    }
}
