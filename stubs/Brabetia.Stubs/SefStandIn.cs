// Stand-in for SEF, the eFaktura public API (/api/publicApi): keeps the invoices it receives, their ids, statuses and each day's
// change events, and answers from them. /_test/* plays the other side: a supplier's invoice arrives, the buyer answers a sent one.
// A UBL without a PDF attachment gets, as SEF's visualisation, a PDF of its own data (number, parties, lines, totals) made by wkhtmltopdf.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using NReco.PdfGenerator;

namespace Brabetia.Stubs
{
    public static class SefStandIn
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions();
        private static readonly XNamespace Env = "urn:eFaktura:MinFinrs:envelop:schema";
        private static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        private static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

        private class SefInvoice
        {
            public int InvoiceId, SalesInvoiceId, PurchaseInvoiceId, Version;
            public bool Incoming;
            public string RequestId, Ubl, Number, Pdf, Status, Comment, CancelComment, StornoComment, StornoNumber, GlobUniqId = Guid.NewGuid().ToString();
            public DateTime Created = DateTime.Now, LastModifiedUtc;
        }

        public static void Map(WebApplication app, string apiKey)
        {
            // Invoices and events live only in memory for the life of this process, unlike SEF,
            // where they persist.
            var invoices = new List<SefInvoice>();
            var events = new List<(bool Incoming, DateTime Date, Dictionary<string, object> Event)>();
            int lastId = 0, lastEventId = 0;
            var gate = new SemaphoreSlim(1);

            app.Use(async (context, next) =>
            {
                bool api = context.Request.Path.StartsWithSegments("/api/publicApi");
                if (!api && !context.Request.Path.StartsWithSegments("/_test")) { await next(); return; }
                if (api && context.Request.Headers["apiKey"] != apiKey) { context.Response.StatusCode = 401; return; }
                await gate.WaitAsync();
                try { await next(); } finally { gate.Release(); }
            });

            SefInvoice Find(bool incoming, string id) => invoices.FirstOrDefault(i => i.Incoming == incoming && (incoming ? i.PurchaseInvoiceId : i.SalesInvoiceId).ToString() == id);

            void Change(SefInvoice invoice, string status, string comment, DateTime? date)
            {
                var when = DateTime.SpecifyKind((date ?? DateTime.Today).Date + DateTime.Now.TimeOfDay, DateTimeKind.Unspecified);
                invoice.Status = status;
                invoice.Comment = comment ?? invoice.Comment;
                invoice.Version++;
                invoice.LastModifiedUtc = DateTime.UtcNow;
                events.Add((invoice.Incoming, when, new Dictionary<string, object>
                {
                    ["EventId"] = ++lastEventId, ["Date"] = when, ["NewInvoiceStatus"] = status, ["Comment"] = comment,
                    [invoice.Incoming ? "PurchaseInvoiceId" : "SalesInvoiceId"] = invoice.Incoming ? invoice.PurchaseInvoiceId : invoice.SalesInvoiceId,
                    ["CirInvoiceId"] = null, ["SubscriptionKey"] = null, ["StornoNumber"] = invoice.StornoNumber, ["CirAssignmentChange"] = null
                }));
            }

            IResult Receive(string text, bool incoming, string requestId, DateTime? date)
            {
                var invoice = invoices.FirstOrDefault(i => !string.IsNullOrEmpty(requestId) && i.RequestId == requestId);
                if (invoice == null)
                {
                    XElement ubl;
                    try { ubl = XElement.Parse(text ?? ""); } catch (XmlException) { ubl = null; }
                    // Only the root element's name and namespace are checked. SEF itself also
                    // validates the UBL against its schema and business rules before accepting it.
                    if (ubl == null || ubl.Name.LocalName is not ("Invoice" or "CreditNote") || ubl.Name.NamespaceName != $"urn:oasis:names:specification:ubl:schema:xsd:{ubl.Name.LocalName}-2")
                        return Error("The document is not a UBL 2.1 Invoice or CreditNote.", "ublFile", "InvalidUbl");
                    string pdf = ubl.Descendants(Cbc + "EmbeddedDocumentBinaryObject").FirstOrDefault(e => (string)e.Attribute("mimeCode") == "application/pdf")?.Value;
                    invoice = new SefInvoice { InvoiceId = ++lastId, SalesInvoiceId = ++lastId, PurchaseInvoiceId = ++lastId, Incoming = incoming, RequestId = requestId,
                                               Ubl = ubl.ToString(), Number = (string)ubl.Element(Cbc + "ID"), Pdf = pdf };
                    invoices.Add(invoice);
                    Change(invoice, incoming ? "New" : "Sent", null, date);
                }
                return Results.Json(new { invoice.InvoiceId, invoice.PurchaseInvoiceId, invoice.SalesInvoiceId }, Json);
            }

            object Answer(SefInvoice invoice, string status, string comment, DateTime? date)
            {
                if (invoice.Status is "Approved" or "Rejected" or "Cancelled" or "Storno")
                    return new { Success = false, Message = $"The invoice is already {invoice.Status}.", HttpStatus = "BadRequest" };
                Change(invoice, status, comment, date);
                return new { Invoice = new { InvoiceNumber = invoice.Number, invoice.Status }, Success = true };
            }

            // the answer to a POST whose JSON body names the invoice in idField, allowed only from the statuses in "from" (any when null)
            Delegate Act(bool incoming, string idField, string[] from, Func<SefInvoice, JsonNode, object> act) => async (HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                var invoice = Find(incoming, body?[idField]?.ToString());
                if (invoice == null) return NotFound(idField);
                if (from != null && !from.Contains(invoice.Status))
                    return Error($"The invoice in status {invoice.Status} can not be changed so.", idField, "InvalidInvoiceStatus");
                return Results.Json(act(invoice, body), Json);
            };

            foreach (bool incoming in new[] { false, true })
            {
                string path = incoming ? "/api/publicApi/purchase-invoice" : "/api/publicApi/sales-invoice";
                app.MapGet(path, (HttpRequest request) => Find(incoming, request.Query["invoiceId"]) is SefInvoice invoice ? Results.Json(ToStatus(invoice), Json) : NotFound("invoiceId"));
                app.MapGet(path + "/xml", (HttpRequest request) => Find(incoming, request.Query["invoiceId"]) is SefInvoice invoice ? Results.Text(ToEnvelope(invoice), "application/xml", Encoding.UTF8) : NotFound("invoiceId"));
                app.MapPost(path + "/changes", (HttpRequest request) =>
                    DateTime.TryParseExact(request.Query["date"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                        ? Results.Json(events.Where(e => e.Incoming == incoming && e.Date.Date == day).Select(e => e.Event), Json)
                        : Error("The date is not valid.", "date", "InvalidDate"));
            }
            app.MapPost("/api/publicApi/sales-invoice/ubl/upload", async (HttpRequest request) =>
            {
                var file = request.HasFormContentType ? (await request.ReadFormAsync()).Files["ublFile"] : null;
                string text = file == null ? null : await new StreamReader(file.OpenReadStream()).ReadToEndAsync();
                return Receive(text, false, request.Query["requestId"], null);
            });
            app.MapPost("/api/publicApi/sales-invoice/cancel", Act(false, "salesInvoiceId", new[] { "New", "Draft", "Sending", "Sent" }, (invoice, body) =>
            {
                invoice.CancelComment = (string)body["comment"];
                Change(invoice, "Cancelled", null, null);
                return ToStatus(invoice);
            }));
            app.MapPost("/api/publicApi/sales-invoice/storno", Act(false, "invoiceId", new[] { "Approved", "Rejected" }, (invoice, body) =>
            {
                invoice.StornoNumber = (string)body["stornoInvoiceNumber"];
                invoice.StornoComment = (string)body["stornoReason"];
                Change(invoice, "Storno", null, null);
                return ToStatus(invoice);
            }));
            app.MapPost("/api/publicApi/purchase-invoice/acceptRejectPurchaseInvoice",
                Act(true, "invoiceId", null, (invoice, body) => Answer(invoice, (bool)body["status"] ? "Approved" : "Rejected", (string)body["comment"], null)));

            // test hooks, ?date=yyyy-MM-dd places the event on that day
            DateTime? Day(HttpRequest request) => DateTime.TryParse(request.Query["date"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var day) ? day : null;
            app.MapPost("/_test/purchase-invoice", async (HttpRequest request) => Receive(await new StreamReader(request.Body).ReadToEndAsync(), true, null, Day(request)));
            app.MapPost("/_test/sales-invoice/{id}/status", (string id, HttpRequest request) => Find(false, id) is SefInvoice invoice
                ? Results.Json(Answer(invoice, request.Query["status"], request.Query["comment"], Day(request)), Json) : NotFound("id"));
        }

        private static IResult Error(string message, string fieldName, string errorCode) =>
            Results.Json(new { Message = message, FieldName = fieldName, ErrorCode = errorCode }, Json, statusCode: 400);

        private static IResult NotFound(string fieldName) => Error("The invoice was not found.", fieldName, "InvoiceNotFound");

        /// <summary>
        /// The CIR fields are fixed (None, null, 0) for every invoice, whereas SEF reports each
        /// invoice's actual CIR state.
        /// </summary>
        private static object ToStatus(SefInvoice invoice) => new
        {
            invoice.Status, InvoiceId = invoice.Incoming ? invoice.PurchaseInvoiceId : invoice.SalesInvoiceId, invoice.GlobUniqId, invoice.Comment, CirStatus = "None",
            CirInvoiceId = (string)null, invoice.Version, invoice.LastModifiedUtc, CirSettledAmount = 0, VatNumberFactoringCompany = (string)null,
            FactoringContractNumber = (string)null, invoice.CancelComment, invoice.StornoComment
        };

        private static string ToEnvelope(SefInvoice invoice) =>
            new XElement(Env + "DocumentEnvelope", new XAttribute(XNamespace.Xmlns + "env", Env),
                new XElement(Env + "DocumentHeader",
                    new XElement(Env + "SalesInvoiceId", invoice.SalesInvoiceId), new XElement(Env + "PurchaseInvoiceId", invoice.PurchaseInvoiceId),
                    new XElement(Env + "DocumentId", invoice.GlobUniqId), new XElement(Env + "CreationDate", invoice.Created.ToString("yyyy-MM-dd")),
                    new XElement(Env + "SendingDate", invoice.Created.ToString("yyyy-MM-dd")),
                    new XElement(Env + "DocumentPdf", new XAttribute("mimeCode", "application/pdf"), invoice.Pdf ??= Visualise(XElement.Parse(invoice.Ubl)))),
                new XElement(Env + "DocumentBody", XElement.Parse(invoice.Ubl))).ToString();

        // SEF's visualisation of a UBL that carries no PDF: its number, parties, lines and totals as HTML, made a PDF by wkhtmltopdf
        private static string Visualise(XElement ubl)
        {
            var ns = new XmlNamespaceManager(new NameTable());
            ns.AddNamespace("cac", Cac.NamespaceName);
            ns.AddNamespace("cbc", Cbc.NamespaceName);
            string Text(XElement e, string path) => WebUtility.HtmlEncode((string)e.XPathSelectElement(path, ns));
            string Party(string role) => Text(ubl, $"cac:{role}/cac:Party/cac:PartyName/cbc:Name") + ", PIB " + Text(ubl, $"cac:{role}/cac:Party/cbc:EndpointID");
            var html = new StringBuilder($"<html><body><h2>{ubl.Name.LocalName} {Text(ubl, "cbc:ID")}</h2><p>Datum: {Text(ubl, "cbc:IssueDate")}<br/>")
                .Append($"Prodavac: {Party("AccountingSupplierParty")}<br/>Kupac: {Party("AccountingCustomerParty")}</p>")
                .Append("<table border='1'><tr><th>Rb</th><th>Naziv</th><th>Količina</th><th>Cena</th><th>Osnovica</th></tr>");
            foreach (var line in ubl.XPathSelectElements("cac:InvoiceLine|cac:CreditNoteLine", ns))
                html.Append($"<tr><td>{Text(line, "cbc:ID")}</td><td>{Text(line, "cac:Item/cbc:Name")}</td><td>{Text(line, "cbc:InvoicedQuantity|cbc:CreditedQuantity")}</td>")
                    .Append($"<td>{Text(line, "cac:Price/cbc:PriceAmount")}</td><td>{Text(line, "cbc:LineExtensionAmount")}</td></tr>");
            html.Append($"</table><p>Osnovica: {Text(ubl, "cac:LegalMonetaryTotal/cbc:TaxExclusiveAmount")}<br/>PDV: {Text(ubl, "cac:TaxTotal/cbc:TaxAmount")}<br/>")
                .Append($"Za plaćanje: {Text(ubl, "cac:LegalMonetaryTotal/cbc:PayableAmount")} {Text(ubl, "cbc:DocumentCurrencyCode")}</p></body></html>");
            using var pdf = new MemoryStream();
            new HtmlToPdfConverter().GeneratePdf(html.ToString(), null, pdf);
            return Convert.ToBase64String(pdf.ToArray());
        }
    }
}
