/*
 * Wraps a remote e-invoice HTTP API for sales and purchase invoices. Each public method builds a
 * URL from SefHost, sends one request through the shared HttpClient that carries the apiKey header
 * set in the constructor, and turns the response into a RequestResult with Data, Status and
 * Message. Most JSON-returning calls share RequestResponseResultAsync for status-code mapping,
 * while the XML, purchase-invoice and per-day change calls map errors themselves with fewer cases.
 * The two range methods call their per-day overloads one after another, spend at least
 * VremeCekanjaMilSec milliseconds on each day, retry a day once on TooManyRequests, and reduce the
 * collected changes to one entry per invoice.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Brabetia.Business.Core;
using SEF.ViewModel;

namespace SEF
{
    public class SefClient : ISefClient
    {
        /// <summary>
        /// Created once per instance in the constructor and reused for every request, so the apiKey
        /// default header added there goes out with all calls.
        /// </summary>
        private readonly HttpClient _client;
        public string SefHost { get; set; }
        /// <summary>
        /// Used only by the constructor to set the default header; assigning a new value later
        /// leaves the header already on _client unchanged.
        /// </summary>
        public string ApiKey { get; set; }

        /// <summary>
        /// Minimum time in milliseconds the range methods spend per day, read from the
        /// VremePoPozivu app setting on every access.
        /// </summary>
        public int VremeCekanjaMilSec
        {
            get
            {
                try
                {
                    // Trim runs before the empty check, so a whitespace-only value also falls back
                    // to 1500. A missing key makes Trim throw, which the catch turns into the
                    // generic exception.
                    string vreme = ConfigurationManager.AppSettings["VremePoPozivu"].Trim();
                    if (string.IsNullOrEmpty(vreme))
                    {
                        return 1500;
                    }
                    // Convert.ToInt16 accepts at most 32767. A larger value such as 40000, or
                    // non-numeric text, throws and is replaced by the same exception as a missing
                    // key.
                    return Convert.ToInt16(vreme);
                }
                catch (Exception)
                {
                    throw new Exception("ne postoji parametar 'WVREMEPOPOZIVU'!");
                }

            }

        }

        /// <summary>
        /// Stores the host and key and adds the key as a default request header, so no per-request
        /// authentication code is needed in the methods below.
        /// </summary>
        public SefClient(string sefHost, string apiKey)
        {
            _client = new HttpClient();
            SefHost = sefHost;
            ApiKey = apiKey;
            if (!_client.DefaultRequestHeaders.Contains("apiKey"))
            {
                _client.DefaultRequestHeaders.Add("apiKey", ApiKey);
            }
        }

        /// <summary>
        /// Uploads a UBL invoice as multipart form data. requestId and saljeseucrf are put into the
        /// query string exactly as given, with no URL encoding. The response is mapped by
        /// RequestResponseResultAsync.
        /// </summary>
        public async Task<RequestResult<JObject>> SendInvoice(string ublxml, byte[] pdfInBytes, string requestId, string saljeseucrf)
        {
            var url = SefHost + "/api/publicApi/sales-invoice/ubl/upload?requestId=" + requestId + "&sendToCir=" + saljeseucrf;

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            // The XML string is encoded as UTF-8 bytes before upload, whatever encoding its own
            // declaration names.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(ublxml));
            // The part is named "ublFile" and always carries the file name "Test.xml", whatever
            // the invoice is.
            var multiPartContent = new MultipartFormDataContent { { new StreamContent(ms), "ublFile", "Test.xml" } };
            request.Content = multiPartContent;
            var response = await _client.SendAsync(request);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Posts a JSON body {salesInvoiceId, comment} to the cancel endpoint and maps the reply
        /// through RequestResponseResultAsync.
        /// </summary>
        public async Task<RequestResult<JObject>> CancelSalesInvoice(string salesInvoiceId, string komentar)
        {
            string url = SefHost + "/api/publicApi/sales-invoice/cancel";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new StringContent((JsonConvert.SerializeObject(new { salesInvoiceId = salesInvoiceId, comment = komentar })), Encoding.UTF8, "application/json");
            var response = await _client.SendAsync(request);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Sends an HTTP DELETE with the id as the last path segment; the id is not URL-encoded.
        /// </summary>
        public async Task<RequestResult<JObject>> DeleteSalesInvoice(string salesInvoiceId)
        {
            string url = SefHost + "/api/publicApi/sales-invoice/" + salesInvoiceId;
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            var response = await _client.SendAsync(request);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Fetches a sales invoice's JSON by id through the query string; the result has the same
        /// shape as the other JSON calls.
        /// </summary>
        public async Task<RequestResult<JObject>> GetStatus(string salesInvoiceId)
        {
            string url = SefHost + "/api/publicApi/sales-invoice?invoiceId=" + salesInvoiceId;
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await _client.SendAsync(request);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Same URL as GetIzlaznaFakturuXml, but the response is converted by the
        /// ToXmlResponseAsync extension instead of being returned as a string.
        /// </summary>
        public async Task<RequestResult<XmlDocument>> GetSalesInvoiceXml(string salesInvoiceId)
        {
            string url = SefHost + "/api/publicApi/sales-invoice/xml?invoiceId=" + salesInvoiceId;
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await _client.SendAsync(request);

            return await response.ToXmlResponseAsync();
        }


        /// <summary>
        /// Shared status mapping for the JSON endpoints. Success parses the body into Data with
        /// Status Ok. The error branches set only Message and Status: BadRequest for 400 and Error
        /// for every other code. Data stays null on all error paths.
        /// </summary>
        private async Task<RequestResult<JObject>> RequestResponseResultAsync(HttpResponseMessage response)
        {
            RequestResult<JObject> result = new RequestResult<JObject>();
            if (response.IsSuccessStatusCode)
            {
                var jsonResponse = await response.Content.ReadAsStringAsync();
                // The body must be a JSON object; an array or plain text makes DeserializeObject
                // throw out of this method instead of producing an error result.
                result.Data = JsonConvert.DeserializeObject<JObject>(jsonResponse);
                result.Status = RequestStatus.Ok;
            }
            else
            {
                // 415 returns the raw response body as Message.
                if (response.StatusCode == System.Net.HttpStatusCode.UnsupportedMediaType)
                {
                    result.Message = await response.Content.ReadAsStringAsync();
                    result.Status = RequestStatus.Error;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    var msg = await response.Content.ReadAsStringAsync();
                    // For 401 the message is the HTTP reason phrase, for example "Unauthorized",
                    // not the response body.
                    result.Message = response.ReasonPhrase;
                    result.Status = RequestStatus.Error;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var msg = await response.Content.ReadAsStringAsync();
                    // Only 400 bodies are written to the file log before parsing.
                    Log.LogToFile(msg);
                    var error = JsonConvert.DeserializeObject<JObject>(msg);
                    // Joins the Message, FieldName and ErrorCode properties with newlines. For
                    // {"Message":"X","FieldName":"Y","ErrorCode":"Z"} it gives "X \n Y \n Z", with
                    // spaces around each newline. A missing property leaves its slot empty. A body
                    // that is not a JSON object makes DeserializeObject throw.
                    var message = string.Format("{0} {1} {2} {3} {4}", error["Message"], Environment.NewLine, error["FieldName"], Environment.NewLine, error["ErrorCode"]);
                    result.Message = message;
                    result.Status = RequestStatus.BadRequest;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    var errMsg = await response.Content.ReadAsStringAsync();
                    result.Message = errMsg;
                    result.Status = RequestStatus.Error;
                }

                else if (response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout)
                {
                    // For 504 the body is read but discarded, and a fixed text replaces it.
                    await response.Content.ReadAsStringAsync();
                    result.Message = "Portal EFaktura nije trenutno nije dostupan!";
                    result.Status = RequestStatus.Error;
                }

                else
                {
                    // Every other failure code, such as 403 or 404, gets the same fixed text and
                    // no detail from the response.
                    result.Message = "Došlo je do nepoznate greške!";
                    result.Status = RequestStatus.Error;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the sales invoice XML as a raw string in Data. Errors are mapped locally: 400
        /// gets the Message/FieldName/ErrorCode text, 504 and all other codes get fixed texts.
        /// Codes such as 401 or 415 fall into the generic branch here.
        /// </summary>
        public async Task<RequestResult<string>> GetIzlaznaFakturuXml(string invoiceId)
        {
            string url = SefHost + "/api/publicApi/sales-invoice/xml?invoiceId=" + invoiceId;

            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var result = new RequestResult<string>();
            var response = await _client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                result.Data = await response.Content.ReadAsStringAsync();
                result.Status = RequestStatus.Ok;
            }
            else
            {
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var msg = await response.Content.ReadAsStringAsync();
                    var error = JsonConvert.DeserializeObject<JObject>(msg);
                    var message = string.Format("{0} {1} {2} {3} {4}", error["Message"], Environment.NewLine, error["FieldName"], Environment.NewLine, error["ErrorCode"]);
                    result.Message = message;
                    result.Status = RequestStatus.BadRequest;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout)
                {
                    await response.Content.ReadAsStringAsync();
                    result.Message = "Portal EFaktura nije trenutno nije dostupan!";
                    result.Status = RequestStatus.Error;
                }
                else
                {
                    result.Message = "Došlo je do nepoznate greške!";
                    result.Status = RequestStatus.Error;
                }
            }

            return result;
        }

        /// <summary>
        /// Collects sales invoice changes for each date in opsegDana by calling the single-day
        /// overload one date at a time. Each date is given at least VremeCekanjaMilSec ms and one
        /// retry after TooManyRequests. The result holds one latest change per invoice, plus an
        /// Error status listing the failed dates if any failed. An empty sequence returns Ok with
        /// an empty list.
        /// </summary>
        public async Task<RequestResult<List<SalesChangesResponse>>> GetIzlazneFaktureChanges(IEnumerable<DateTime> opsegDana)
        {

            RequestResult<List<SalesChangesResponse>> result = new RequestResult<List<SalesChangesResponse>>();
            var changes = new List<SalesChangesResponse>();
            var changesGroup = new SalesChangesGroup();
            DateTime pocetak = DateTime.Now;

            foreach (var dan in opsegDana)
            {
                Console.Write($"Dovlačenje promena za dan {dan}");
                // pocetak is reset per day, so both the retry wait and the end-of-day pacing are
                // measured from the start of this day's first call.
                pocetak = DateTime.Now;
                var prviPoziv = await GetIzlazneFaktureChanges(dan);
                if (prviPoziv.Status == RequestStatus.Ok)
                {
                    changes.AddRange(prviPoziv.Data);
                    changesGroup.UkupnoDanaUspelo = changesGroup.UkupnoDanaUspelo + 1;
                }
                else if (prviPoziv.Status == RequestStatus.TooManyRequests)
                {
                    // Waits twice the unused part of the slot before retrying. With the default
                    // 1500 ms and a first call that took 300 ms, the wait is (1500 - 300) * 2 =
                    // 2400 ms. A first call slower than the slot gets no wait at all.
                    var protekloPreDrugogPoziva = (DateTime.Now - pocetak).TotalMilliseconds;
                    if (protekloPreDrugogPoziva < VremeCekanjaMilSec)
                    {
                        await Task.Delay((int)((VremeCekanjaMilSec - protekloPreDrugogPoziva) * 2));
                    }

                    // Only one retry is made. If it fails for any reason, including another
                    // TooManyRequests, the day is counted as failed.
                    var drugiPoziv = await GetIzlazneFaktureChanges(dan);
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "::" + drugiPoziv.Status.ToString());
                    if (drugiPoziv.Status == RequestStatus.Ok)
                    {
                        changes.AddRange(drugiPoziv.Data);
                        changesGroup.UkupnoDanaUspelo = changesGroup.UkupnoDanaUspelo + 1;
                    }
                    else
                    {
                        Console.WriteLine($"DrugiPozivNaDanGreska::: {dan.ToString()}:::{drugiPoziv.Status}");
                        changesGroup.UkupnoDanaNijeUspelo = changesGroup.UkupnoDanaNijeUspelo + 1;
                        changesGroup.NeuspeliDani.Add(dan.ToString());
                    }
                }
                else
                {
                    // BadRequest, Error and any other first-call status skip the retry and count
                    // the day as failed immediately.
                    changesGroup.UkupnoDanaNijeUspelo = changesGroup.UkupnoDanaNijeUspelo + 1;
                    changesGroup.NeuspeliDani.Add(dan.ToString());
                }
                // Pads each day to at least VremeCekanjaMilSec from pocetak. A day that succeeded
                // in 400 ms waits 1100 ms with the default; after a retry with its 2400 ms wait,
                // the slot is already used up and no padding follows.
                var protekloZaDan = (DateTime.Now - pocetak).TotalMilliseconds;
                if (protekloZaDan < VremeCekanjaMilSec)
                {
                    await Task.Delay((int)(VremeCekanjaMilSec - protekloZaDan));
                }
            }

            // Several days can report the same invoice, so only the change with the latest Date
            // per SalesInvoiceId is kept. Among entries with equal dates, the first one collected
            // wins, because OrderByDescending is stable.
            var changesGroupped = changes.GroupBy(a => a.SalesInvoiceId).Select(a => a.OrderByDescending(b => b.Date).FirstOrDefault()).ToList();

            result.Data = changesGroupped;
            // Data keeps the changes from successful days even when Status is Error, so callers
            // can use partial results alongside Message.
            result.Status = changesGroup.UkupnoDanaNijeUspelo == 0 ? RequestStatus.Ok : RequestStatus.Error;
            result.Message = changesGroup.UkupnoDanaNijeUspelo == 0 ? null : "Promene nisu preuzete za dane: " + string.Join(", ", changesGroup.NeuspeliDani);

            return result;
        }

        /// <summary>
        /// Posts {invoiceId, stornoInvoiceNumber, stornoReason} as indented JSON via PostAsync and
        /// maps the reply like the other JSON calls.
        /// </summary>
        public async Task<RequestResult<JObject>> StornoSalesInvoice(string salesInvoiceId, string stornoNumber, string stornoComment)
        {
            string url = SefHost + "/api/publicApi/sales-invoice/storno";
            var stringContent = new StringContent(JsonConvert.SerializeObject(new { invoiceId = salesInvoiceId, stornoInvoiceNumber = stornoNumber, stornoReason = stornoComment }, Newtonsoft.Json.Formatting.Indented), Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            response = await _client.PostAsync(url, stringContent);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Fetches one day's sales invoice changes. Only the date part of datum is sent, so any
        /// time of day gives the same request. The Status values set here decide whether the range
        /// method retries.
        /// </summary>
        public async Task<RequestResult<List<SalesChangesResponse>>> GetIzlazneFaktureChanges(DateTime datum)
        {
            // The date is sent as yyyy-MM-dd, e.g. 2:30 PM on 5 March of a year gives "YYYY-03-05"
            // with that year.
            string url = SefHost + "/api/publicApi/sales-invoice/changes?date=" + datum.Date.ToString("yyyy-MM-dd");
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            var result = new RequestResult<List<SalesChangesResponse>>();
            var response = await _client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    result.Data = JsonConvert.DeserializeObject<List<SalesChangesResponse>>(jsonResponse);
                    result.Status = RequestStatus.Ok;
                }
                catch (Exception)
                {
                    // Deserialization failures are rethrown unchanged, so they propagate out of
                    // the range method and end its loop.
                    throw;
                }
            }
            else
            {
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    // The 400 body is read but not parsed, so the result has Status BadRequest and
                    // no Message.
                    await response.Content.ReadAsStringAsync();
                    result.Status = RequestStatus.BadRequest;
                }

                else if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    await response.Content.ReadAsStringAsync();
                    result.Status = RequestStatus.Error;
                }

                else if (response.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    // TooManyRequests is the only status the range method answers with a delay and
                    // a retry.
                    result.Status = RequestStatus.TooManyRequests;
                    result.Message = "Too Many Requests! " + Environment.NewLine + "Rate of max 3 requests per second exceeded.";
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " --" + result.Message);
                }
                else
                {
                    // Any other code, including 401 or 504, becomes Error with the raw body as
                    // Message, which is also echoed to the console.
                    result.Status = RequestStatus.Error;
                    var errMsg = await response.Content.ReadAsStringAsync();
                    result.Message = errMsg;
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " --DrugaGreska:::" + errMsg);

                }
            }

            return result;
        }

        /// <summary>
        /// Fetches a purchase invoice's JSON through the shared mapper. The same URL is used by
        /// GetUlaznuFakturu, which reports errors differently.
        /// </summary>
        public async Task<RequestResult<JObject>> GetStatusPurchaseInvoice(string purchaseInvoiceId)
        {
            string url = SefHost + "/api/publicApi/purchase-invoice?invoiceId=" + purchaseInvoiceId;
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await _client.SendAsync(request);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Posts {invoiceId, comment, status} where status carries the accepted flag as a JSON
        /// boolean, true or false.
        /// </summary>
        public async Task<RequestResult<JObject>> OdobriOdbijUlaznuFakturu(string invoiceId, bool accepted, string komentar)
        {
            string url = SefHost + "/api/publicApi/purchase-invoice/acceptRejectPurchaseInvoice";
            var stringContent = new StringContent(JsonConvert.SerializeObject(new { invoiceId = invoiceId, comment = komentar, status = accepted }, Newtonsoft.Json.Formatting.Indented), Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            response = await _client.PostAsync(url, stringContent);

            return await RequestResponseResultAsync(response);
        }

        /// <summary>
        /// Returns the purchase invoice XML as a raw string, with the same narrow local error
        /// mapping as GetIzlaznaFakturuXml.
        /// </summary>
        public async Task<RequestResult<string>> GetUlaznuFakturuXml(string invoiceId)
        {
            string url = SefHost + "/api/publicApi/purchase-invoice/xml?invoiceId=" + invoiceId;
            var request = new HttpRequestMessage(HttpMethod.Get, url);

            var result = new RequestResult<string>();
            var response = await _client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                result.Data = await response.Content.ReadAsStringAsync();
                result.Status = RequestStatus.Ok;
            }
            else
            {
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var msg = await response.Content.ReadAsStringAsync();
                    var error = JsonConvert.DeserializeObject<JObject>(msg);
                    var message = string.Format("{0} {1} {2} {3} {4}", error["Message"], Environment.NewLine, error["FieldName"], Environment.NewLine, error["ErrorCode"]);
                    result.Message = message;
                    result.Status = RequestStatus.BadRequest;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout)
                {
                    await response.Content.ReadAsStringAsync();
                    result.Message = "Portal EFaktura nije trenutno nije dostupan!";
                    result.Status = RequestStatus.Error;
                }
                else
                {
                    result.Message = "Došlo je do nepoznate greške!";
                    result.Status = RequestStatus.Error;
                }
            }

            return result;
        }

        /// <summary>
        /// Like GetStatusPurchaseInvoice, but errors go into Data as {message, statusCode} and
        /// Message stays null. Callers must check Status before treating Data as an invoice.
        /// </summary>
        public async Task<RequestResult<JObject>> GetUlaznuFakturu(string invoiceId)
        {
            string url = SefHost + "/api/publicApi/purchase-invoice?invoiceId=" + invoiceId;
            var request = new HttpRequestMessage(HttpMethod.Get, url);

            var result = new RequestResult<JObject>();
            var response = await _client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                var jsonResponse = await response.Content.ReadAsStringAsync();
                result.Data = JsonConvert.DeserializeObject<JObject>(jsonResponse);
                result.Status = RequestStatus.Ok;
            }
            else
            {
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var msg = await response.Content.ReadAsStringAsync();
                    var error = JsonConvert.DeserializeObject<JObject>(msg);
                    var message = string.Format("{0} {1} {2} {3} {4}", error["Message"], Environment.NewLine, error["FieldName"], Environment.NewLine, error["ErrorCode"]);

                    // JObject.FromObject writes the HttpStatusCode enum as its number by default,
                    // e.g. 400 here.
                    result.Data = JObject.FromObject(new
                    {
                        message = message,
                        statusCode = response.StatusCode
                    });
                    result.Status = RequestStatus.BadRequest;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout)
                {
                    await response.Content.ReadAsStringAsync();
                    // For 504 the body is read and discarded; Data carries the fixed text and
                    // statusCode 504.
                    result.Data = JObject.FromObject(new
                    {
                        message = "Portal EFaktura nije trenutno nije dostupan!",
                        statusCode = response.StatusCode
                    });
                    result.Status = RequestStatus.Error;
                }
                else
                {
                    // All other failure codes get a fixed text in Data, with the actual numeric
                    // code kept in statusCode.
                    result.Data = JObject.FromObject(new
                    {
                        message = "Došlo je do nepoznate greške!",
                        statusCode = response.StatusCode
                    });
                    result.Status = RequestStatus.Error;
                }
            }

            return result;
        }

        /// <summary>
        /// Purchase counterpart of the sales range method, with the same pacing, single retry and
        /// failure bookkeeping. It deduplicates by event order instead of by date.
        /// </summary>
        public async Task<RequestResult<List<PurchaseChangesResponse>>> GetUlazneFaktureChanges(IEnumerable<DateTime> opsegDana)
        {
            RequestResult<List<PurchaseChangesResponse>> result = new RequestResult<List<PurchaseChangesResponse>>();
            var changes = new List<PurchaseChangesResponse>();
            var changesGroup = new PurchaseChangesGroup();
            var pocetak = DateTime.Now;
            // Count() enumerates opsegDana once before the loop enumerates it again, so the
            // sequence has to give the same dates both times.
            changesGroup.UkupnoDanaTrazeno = opsegDana.Count();
            foreach (var dan in opsegDana)
            {
                pocetak = DateTime.Now;
                var prviPoziv = await GetUlazneFaktureChanges(dan);
                if (prviPoziv.Status == RequestStatus.Ok)
                {
                    changes.AddRange(prviPoziv.Data);
                    changesGroup.UkupnoDanaUspelo = changesGroup.UkupnoDanaUspelo + 1;
                }
                else if (prviPoziv.Status == RequestStatus.TooManyRequests)
                {
                    // Same retry wait as the sales version: with a 1500 ms slot and a 200 ms first
                    // call, it waits (1500 - 200) * 2 = 2600 ms.
                    var protekloPreDrugogPoziva = (DateTime.Now - pocetak).TotalMilliseconds;
                    if (protekloPreDrugogPoziva < VremeCekanjaMilSec)
                    {
                        await Task.Delay((int)((VremeCekanjaMilSec - protekloPreDrugogPoziva) * 2));
                    }

                    // The retry runs inside Task.Run and is awaited at once, so execution still
                    // waits for it before deciding the day's outcome. The console line reports
                    // whether the retry result is null.
                    var drugiPoziv = await Task.Run(async () =>
                    {
                        var data = await GetUlazneFaktureChanges(dan);
                        Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + ":::DrugiPozivNaDan::: " + $"{dan.ToString()}:::{data == null}");
                        return data;
                    });

                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "::" + drugiPoziv.Status.ToString());
                    if (drugiPoziv.Status == RequestStatus.Ok)
                    {
                        changes.AddRange(drugiPoziv.Data);
                        changesGroup.UkupnoDanaUspelo = changesGroup.UkupnoDanaUspelo + 1;
                    }
                    else
                    {
                        Console.WriteLine($"DrugiPozivNaDanGreska::: {dan.ToString()}:::{drugiPoziv.Status}");
                        // A failed retry marks the day as failed; no third attempt is made.
                        changesGroup.UkupnoDanaNijeUspelo = changesGroup.UkupnoDanaNijeUspelo + 1;
                        changesGroup.NeuspeliDani.Add(dan.ToString());
                    }
                }
                else
                {
                    changesGroup.UkupnoDanaNijeUspelo = changesGroup.UkupnoDanaNijeUspelo + 1;
                    changesGroup.NeuspeliDani.Add(dan.ToString());
                }
                // Pads the day to VremeCekanjaMilSec measured from pocetak, so each day takes at
                // least the configured interval.
                var protekloZaDan = (DateTime.Now - pocetak).TotalMilliseconds;
                if (protekloZaDan < VremeCekanjaMilSec)
                {
                    await Task.Delay((int)(VremeCekanjaMilSec - protekloZaDan));
                }
            }

            // Keeps one change per PurchaseInvoiceId: the one with the highest EventId across all
            // fetched days, regardless of which day reported it.
            var changesGroupped = changes.GroupBy(a => a.PurchaseInvoiceId).Select(a => a.OrderByDescending(b => b.EventId).FirstOrDefault()).ToList();


            result.Data = changesGroupped;
            // As with sales, Status is Error if any day failed, while Data still holds everything
            // gathered from the successful days.
            result.Status = changesGroup.UkupnoDanaNijeUspelo == 0 ? RequestStatus.Ok : RequestStatus.Error;
            result.Message = changesGroup.UkupnoDanaNijeUspelo == 0 ? null : "Promene nisu preuzete za dane: " + string.Join(", ", changesGroup.NeuspeliDani);

            return result;
        }

        /// <summary>
        /// Fetches one day's purchase invoice changes by posting to the changes endpoint with the
        /// date in yyyy-MM-dd form. The status mapping matches the sales single-day method.
        /// </summary>
        public async Task<RequestResult<List<PurchaseChangesResponse>>> GetUlazneFaktureChanges(DateTime datum)
        {
            string url = SefHost + "/api/publicApi/purchase-invoice/changes?date=" + datum.Date.ToString("yyyy-MM-dd");
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            var response = await _client.SendAsync(request);
            var result = new RequestResult<List<PurchaseChangesResponse>>();

            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    // The raw JSON for the day is written to the console before parsing, so the
                    // logged text remains available even when deserialization then fails.
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " SaSefa:::" + datum.ToString() + "::: " + jsonResponse);
                    result.Data = JsonConvert.DeserializeObject<List<PurchaseChangesResponse>>(jsonResponse);
                    result.Status = RequestStatus.Ok;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    // The 400 body is not read, so the result has Status BadRequest and no
                    // Message; the range method counts the day as failed without retrying.
                    result.Status = RequestStatus.BadRequest;
                }

                else if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    await response.Content.ReadAsStringAsync();
                    Console.WriteLine("---InternalServerError:::" + datum.ToString() + ":::");
                    result.Status = RequestStatus.Error;
                }

                else if (response.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                {
                    // The Message text is fixed and is not taken from the response.
                    result.Status = RequestStatus.TooManyRequests;
                    result.Message = "Too Many Requests! " + Environment.NewLine + "Rate of max 3 requests per second exceeded.";
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " --" + result.Message);
                }
                else
                {
                    // Unlisted codes become Error, with the response body stored as Message and
                    // also logged to the console.
                    result.Status = RequestStatus.Error;
                    var errMsg = await response.Content.ReadAsStringAsync();
                    result.Message = errMsg;
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " --DrugaGreska:::" + errMsg);
                }
            }

            return result;
        }
    }
}
