/*
 * Pairs an Id string with a Value string and has no logic of its own.
 */
namespace Brabetia.Business.ViewModel
{
    public class DocumentTypeViewModel
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
