/*
 * Holds ClientId_R, ClientSecret_R and Scopes_R as plain strings, with no validation.
 */
namespace Brabetia.Business.ViewModel
{
    public class ApiReceiverViewModel
    {
        public string ClientId_R { get; set; }
        public string ClientSecret_R { get; set; }
        public string Scopes_R { get; set; }
    }
}
