/*
 * Holds ClientId, ApiKeySecret and Scopes as plain strings; Scopes is a single string.
 */
namespace Brabetia.Business.ViewModel
{
    public class ApiViewModel
    {
        public string ClientId { get; set; }
        public string ApiKeySecret { get; set; }
        public string Scopes { get; set; }
    }
}
