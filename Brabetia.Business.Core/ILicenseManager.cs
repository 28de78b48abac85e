/*
 * Declares a license client that holds identity and API connection settings and an access token,
 * and validates or requests licenses asynchronously, returning each result as a JSON object.
 */
using Brabetia.Business.Core.ViewModel;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace Brabetia.Business.Core
{
	public interface ILicenseManager
	{
		string AccessToken { get; }
		string IdentityHost { get; set; }
		string ApiHost { get; set; }
		string ClientId { get; set; }
		string ClientSecret { get; set; }
		string Scopes { get; set; }
		Task<JObject> LicenseValidate(string uid, string licenseCode, string pib);
		Task<JObject> LicenseRequest(string uid, string promoCode, FirmViewModel firma);
	}
}
