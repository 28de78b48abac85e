/*
 * Calls a licence web API using a client-credentials token from an identity server. On the first
 * request, Client reads AccessToken, which loads TokenResponse; that in turn fetches the discovery
 * document from IdentityHost through Disco to find the token endpoint. Each of these is kept in a
 * field once obtained, so IdentityHost, ClientId, ClientSecret and Scopes must be set before the
 * first request, and ApiHost before every request. The token and discovery calls block on .Result.
 */
using IdentityModel.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Brabetia.Business.Core.ViewModel;

namespace Brabetia.Business.Core
{
    public class LicenseManager : BaseManager, ILicenseManager
    {
        private string _accessToken;

        private HttpClient _client;

        private TokenResponse _tokenResponse;

        private DiscoveryDocumentResponse _disco;

        public string AccessToken
        {
            get
            {
                if (string.IsNullOrEmpty(_accessToken))
                {
                    _accessToken = TokenResponse.AccessToken;
                }

                return _accessToken;
            }
        }

        public string IdentityHost { get; set; }

        public string ApiHost { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Scopes { get; set; }

        /// <summary>
        /// The client is built once, with its bearer header taken from AccessToken at that moment;
        /// the same client and token then serve every later request from this instance.
        /// </summary>
        private HttpClient Client
        {
            get
            {
                if (_client != null)
                {
                    return _client;
                }

                _client = new HttpClient();
                _client.SetBearerToken(AccessToken);
                return _client;
            }
        }
        /// <summary>
        /// Posts the firm as indented JSON. A non-empty promo code is URL-encoded and appended as a
        /// further segment, while uid is appended as is: uid "abc" with promo "A B" gives
        /// ".../license/request/abc/promocode/A+B".
        /// </summary>
        public async Task<JObject> LicenseRequest(string uid,string promoCode, FirmViewModel firma)
        {
            var url = ApiHost + "/api/v1/brabetia/license/request/" + uid;
            if (!string.IsNullOrEmpty(promoCode))
            {
                url += "/promocode/" + HttpUtility.UrlEncode(promoCode);
            }
            var userjson = new StringContent(JsonConvert.SerializeObject(firma, Formatting.Indented).ToString(), Encoding.UTF8, "application/json");
            var response = await Client.PostAsync(url, userjson);
            // Starts as an empty object, so a 404 or any status not handled below returns an
            // object with no "status" key.
            JObject result = new JObject();
            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                Notification.ShowInformation("Nije pronađena tražena adresa!");
            }
            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                string resultContent = await response.Content.ReadAsStringAsync();
                Notification.ShowInformation(resultContent);
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
                // The HTTP status is added as a string so callers can tell outcomes apart; error
                // and success bodies are parsed as JSON objects.
                result["status"] = "500";
            }
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var resultContent = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
                result["status"] = "400";
            }
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                string resultContent = await response.Content.ReadAsStringAsync();
                // For 401 the result holds a fixed description instead of the server's body.
                result = new JObject()
                {
                    { "Description", "Zahtev nije autorizovan!" }
                };
                result["status"] = "401";
            }
            if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                // For 403 only the status is returned, with no body.
                result["status"] = "403";
            }
            if (response.IsSuccessStatusCode)
            {
                var resultContent = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
                // Every 2xx code, not only 200, is reported as "200".
                result["status"] = "200";
            }
            return result;
        }
        /// <summary>
        /// Sends a GET with uid, licenseCode and pib as unencoded path segments. Unlike
        /// LicenseRequest, it adds no "status" key and shows no notification: a 500, 400 or 2xx
        /// body is returned as parsed, and any other status yields an empty object.
        /// </summary>
        public async Task<JObject> LicenseValidate(string uid, string licenseCode,string pib)
        {
            var url = ApiHost + "/api/v1/brabetia/license/validate/" + uid + "/" + licenseCode + "/" + pib;
            var response = await Client.GetAsync(url);
            JObject result = new JObject();
            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                string resultContent = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
            }
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var resultContent = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
            }
            if (response.IsSuccessStatusCode)
            {
                var resultContent = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<JObject>(resultContent);
            }
            return result;
        }

        private TokenResponse TokenResponse => _tokenResponse ?? (_tokenResponse = GetTokenResponse().Result);

        /// <summary>
        /// The discovery document is fetched once from IdentityHost with a separate HttpClient; its
        /// TokenEndpoint is used by GetTokenResponse.
        /// </summary>
        private DiscoveryDocumentResponse Disco => _disco ?? (_disco = new HttpClient().GetDiscoveryDocumentAsync(IdentityHost).Result);


        /// <summary>
        /// Requests a token for Scopes from the discovered endpoint. An error response raises an
        /// exception carrying the server's error text, which reaches callers of TokenResponse
        /// wrapped by .Result.
        /// </summary>
        private async Task<TokenResponse> GetTokenResponse()
        {
            var tokenClient = new TokenClient(new HttpClient(), new TokenClientOptions { Address = Disco.TokenEndpoint, ClientId = ClientId, ClientSecret = ClientSecret });
            _tokenResponse = tokenClient.RequestClientCredentialsTokenAsync(Scopes).Result;

            if (_tokenResponse.IsError)
            {
                throw new Exception(_tokenResponse.Error);
            }

            return _tokenResponse;
        }
    }
}
