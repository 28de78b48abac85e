/*
 * Wraps product storage calls with entity and view model conversion. On reads, it fills each
 * product's Kategorija by looking up its KategorijaID in the category store.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using System;
using System.Collections.Generic;

namespace Brabetia.Business.Repo
{
    public class ProductRepo : GenericRepo, IProduct
    {
        public void AddToProductTable(ProductViewModel product)
        {
            DataApp.Product.AddToProductTable(product.ToProductEntity());
        }

        /// <summary>
        /// Returns a new random Guid on each call and stores nothing here.
        /// </summary>
        public Guid GenerateProductId() => Guid.NewGuid();

        public List<ProductViewModel> GetAllProducts()
        {
            List<ProductViewModel> listProductViewModel = new List<ProductViewModel>();
            foreach (var item in DataApp.Product.GetAllProducts())
            {
                var productViewModel = item.ToProductViewModel();
                // Runs one category query per product, so loading N products makes N+1 data-layer
                // calls.
                productViewModel.Kategorija = DataApp.Category.GetCategoryById(productViewModel.KategorijaID).ToCategoryViewModel();
                listProductViewModel.Add(productViewModel);
            }
            return listProductViewModel;
        }

        public ProductViewModel GetProductById(string productId)
        {
            ProductViewModel product = new ProductViewModel();
            // Replaces the empty view model created above. The category is then fetched using the
            // product's own KategorijaID.
            product = DataApp.Product.GetProductById(productId).ToProductViewModel();
            product.Kategorija = DataApp.Category.GetCategoryById(product.KategorijaID).ToCategoryViewModel();
            return product;
        }

        public void UpdateProduct(ProductViewModel _product)
        {
            DataApp.Product.UpdateProduct(_product.ToProductEntity());
        }
    }
}
