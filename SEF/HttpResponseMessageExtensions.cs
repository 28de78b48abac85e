/*
 * Turns an HTTP response into a RequestResult by reading the body as a string and placing it
 * according to the status code. On success the body is parsed as XML or JSON into Data. On 500 the
 * raw text goes to Message. The two methods differ only in the payload format and in how a 400
 * body is stored.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SEF
{
    public static class HttpResponseMessageExtensions
    {
        public static async Task<RequestResult<XmlDocument>> ToXmlResponseAsync(this HttpResponseMessage response)
        {
            RequestResult<XmlDocument> result = new RequestResult<XmlDocument>();

            // Each status gets its own if. A 400 or 500 code is never a success code, so at most
            // one branch runs for a given response.
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                result.Message = responseContent;
                result.Status = RequestStatus.BadRequest;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                result.Message = responseContent;
                result.Status = RequestStatus.Error;
            }

            // LoadXml throws XmlException when a success body is not well-formed XML, so that
            // exception reaches the caller rather than becoming an error status.
            if (response.IsSuccessStatusCode)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                var xmlResult = new XmlDocument();
                xmlResult.LoadXml(responseContent);
                result.Data = xmlResult;
                result.Status = RequestStatus.Ok;
            }

            // Any other code, such as 404, matches no branch, and the result is returned without
            // Status, Data or Message being set here.
            return result;
        }

        public static async Task<RequestResult<JObject>> ToJsonResponseAsync(this HttpResponseMessage response)
        {
            RequestResult<JObject> result = new RequestResult<JObject>();

            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                // Unlike the XML version, a 400 body is parsed as JSON into Data instead of being
                // kept as text in Message. A non-JSON body therefore makes DeserializeObject
                // throw.
                result.Data = JsonConvert.DeserializeObject<JObject>(responseContent);
                result.Status = RequestStatus.BadRequest;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                result.Message = responseContent;
                result.Status = RequestStatus.Error;
            }

            if (response.IsSuccessStatusCode)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                result.Data = JsonConvert.DeserializeObject<JObject>(responseContent);
                result.Status = RequestStatus.Ok;
            }

            return result;
        }
    }
}
