/*
 * Pairs an Id with a Value; ProductViewModel.Kategorija holds one of these.
 */
namespace Brabetia.Business.ViewModel
{
    public class CategoryViewModel
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
