/*
 * Runs the SEF jobs of the invoice screens through SefClient against the SEF host named in the
 * config, storing the results through IApp and reading them back. Send saves an invoice, sends its
 * UBL with the request id the app keeps for that invoice, and stores the returned ids. Buyer posts
 * a buyer answer through the host's _test endpoint, which moves a sales invoice out of Sent so
 * storno and status-change tests can proceed. The tests cover resending, status, cancel, storno,
 * daily changes, importing a downloaded purchase invoice with a new partner and card, refused
 * requests and query escaping.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Brabetia.Business.Contracts;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using InvoiceStatus = Brabetia.Data.Entity.InvoiceStatus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEF;
using SEF.Enums;
using SEF.ViewModel;
using UblSharp;
using Xunit;

namespace Brabetia.Tests
{
    /// <summary>The SEF jobs of the invoice screens: SefClient against the stand-in SEF, results stored through IApp as the screens do.</summary>
    public class SefTests
    {
        /// <summary>
        /// Read once from the app config; both SefClient and the direct _test calls use it.
        /// </summary>
        static readonly string Host = ConfigurationManager.AppSettings["SefHost"];
        /// <summary>
        /// One HttpClient, shared by all tests of the class, for the _test endpoints.
        /// </summary>
        static readonly HttpClient Http = new HttpClient();
        readonly IApp app = TestSetup.App;
        readonly ISefClient sef;

        public SefTests()
        {
            // The constructor runs before each test, so the services are touched and the API key
            // is set each time.
            _ = TestSetup.Stubs;
            app.Settings.UpdateSettingsValue("ApiKeySecret", TestSetup.SefApiKey);
            // The key is read back through GetApiDetails, so the client gets it the way the app
            // would.
            sef = new SefClient(Host, app.Settings.GetApiDetails().ApiKeySecret);
        }

        /// <summary>
        /// Builds the UBL XML of an invoice issued by a firm with the given PIB. The settings firm
        /// is renamed "Firma &lt;pib&gt;" and given that PIB and an account. The embedded PDF is
        /// just the ASCII text "%PDF-1.4 " plus the invoice number, which the purchase test reads
        /// back.
        /// </summary>
        string Ubl(InvoiceViewModel invoice, string pib)
        {
            var firma = app.Settings.GetFirmDetails();
            firma.Name = "Firma " + pib;
            firma.PIB = pib;
            firma.SelectedTekRacun = "160-11-22";
            var racun = app.Invoice.ToTransportRacun(invoice, firma, invoice.Kupac);
            racun.PdfImage = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 " + invoice.BrojRacuna));
            return racun.ToUblInvoice21().ToXmlDocument();
        }

        // Invoice.InvoiceSaveAndSend and Send
        async Task<InvoiceViewModel> Send(string brojRacuna)
        {
            var invoice = TestSetup.SaveInvoice(InvoiceType_F.Racun.ToString(), brojRacuna);
            // The request id comes from the app for this invoice id, so resending the same invoice
            // reuses it.
            var response = await sef.SendInvoice(Ubl(invoice, "101202303"), null, app.InvoiceRequest.GetRequestIdForInvoice(invoice.Id), "No");
            // Any status other than Success fails the test here, before ids are read from Data.
            Assert.Equal(RequestStatus.Success, response.Status);
            // The ids returned in Data are stored with the send time through UpdateInvoiceStatus.
            invoice.InvoiceId = response.Data["InvoiceId"].ToString();
            invoice.SalesInvoiceId = response.Data["SalesInvoiceId"].ToString();
            invoice.DatumSlanja = DateTime.Now;
            app.Invoice.UpdateInvoiceStatus(invoice);
            return invoice;
        }

        /// <summary>
        /// Sets the buyer's answer on a sales invoice, always with the comment "odgovor", which the
        /// changes test expects back as Comment.
        /// </summary>
        static Task Buyer(string salesInvoiceId, string status) => Http.PostAsync($"{Host}/_test/sales-invoice/{salesInvoiceId}/status?status={status}&comment=odgovor", null);

        [Fact]
        public async Task SentInvoiceKeepsItsIdsAndStatusAndIsCancelledOnce()
        {
            var invoice = await Send("SEF-1/26");
            // Sending again with the same request id must return the same InvoiceId and
            // SalesInvoiceId rather than new ones.
            var again = await sef.SendInvoice(Ubl(invoice, "101202303"), null, app.InvoiceRequest.GetRequestIdForInvoice(invoice.Id), "No");
            Assert.Equal((invoice.InvoiceId, invoice.SalesInvoiceId), (again.Data["InvoiceId"].ToString(), again.Data["SalesInvoiceId"].ToString()));

            // Invoice.GetStatus
            var status = JsonConvert.DeserializeObject<InvoiceStatus>((await sef.GetStatus(invoice.SalesInvoiceId)).Data.ToString());
            // Stores the status text, its date and the whole status JSON under the sales invoice
            // id. The saved invoice must give back Sent both as text and as InvoiceStatusType.
            app.Invoice.UpdateSaleInvoiceStatus(invoice.SalesInvoiceId, status.Status.ToString(), status.LastModifiedUtc, JsonConvert.SerializeObject(status));
            var saved = app.Invoice.GetInvoiceById(invoice.Id);
            Assert.Equal((invoice.InvoiceId, "Sent", InvoiceStatusType.Sent), (saved.InvoiceId, saved.EFakStatus, saved.InvoiceStatus.Status));
            Assert.Equal(status.LastModifiedUtc, saved.EFakStatusDatum);

            // ConfirmDialog.CancelInvoice
            Assert.Equal(RequestStatus.Success, (await sef.CancelSalesInvoice(invoice.SalesInvoiceId, "Pogrešan iznos")).Status);
            // After cancelling, the status is read again, and the whole object with the cancel
            // comment is stored through UpdateInvoiceStatus.
            saved.InvoiceStatus = JsonConvert.DeserializeObject<InvoiceStatus>((await sef.GetStatus(invoice.SalesInvoiceId)).Data.ToString());
            saved.EFakStatus = saved.InvoiceStatus.Status.ToString();
            app.Invoice.UpdateInvoiceStatus(saved);
            saved = app.Invoice.GetInvoiceById(invoice.Id);
            Assert.Equal(("Cancelled", "Pogrešan iznos"), (saved.EFakStatus, saved.InvoiceStatus.CancelComment));
            // A second cancel is refused with BadRequest and a message naming the current status.
            var refused = await sef.CancelSalesInvoice(invoice.SalesInvoiceId, "opet");
            Assert.Equal(RequestStatus.BadRequest, refused.Status);
            Assert.Contains("status Cancelled", refused.Message);
        }

        [Fact]
        public async Task StornoOnlyOfAnAnsweredInvoice()
        {
            var invoice = await Send("SEF-2/26");
            // Storno is refused while the invoice is still Sent; the buyer's approval below makes
            // it possible.
            var refused = await sef.StornoSalesInvoice(invoice.SalesInvoiceId, "STORNO_SEF-2/26", "greška");
            Assert.Equal(RequestStatus.BadRequest, refused.Status);
            Assert.Contains("status Sent", refused.Message);
            await Buyer(invoice.SalesInvoiceId, "Approved");

            // ConfirmDialog.StornoInvoice
            var result = await sef.StornoSalesInvoice(invoice.SalesInvoiceId, "STORNO_SEF-2/26", "greška");
            // Stores the Status field and the whole Data JSON of the storno result. The comment
            // "greška" must come back as StornoComment.
            app.Invoice.UpdateSaleInvoiceStatus(invoice.SalesInvoiceId, result.Data["Status"].ToString(), DateTime.Now.ToUniversalDateTime(), result.Data.ToString());
            var saved = app.Invoice.GetInvoiceById(invoice.Id);
            Assert.Equal(("Storno", InvoiceStatusType.Storno, "greška"), (saved.EFakStatus, saved.InvoiceStatus.Status, saved.InvoiceStatus.StornoComment));
        }

        [Fact]
        public async Task SalesChangesOfTheDaysUpdateTheLocalStatus()
        {
            var invoice = await Send("SEF-3/26");
            await Buyer(invoice.SalesInvoiceId, "Rejected");

            // ApiInvoiceList.GetAll_Click
            var promene = await sef.GetIzlazneFaktureChanges(new[] { DateTime.Today.AddDays(-1), DateTime.Today });
            promene.Data.ForEach(promena => app.Invoice.UpdateSaleInvoiceStatus(promena.SalesInvoiceId, promena.NewInvoiceStatus, promena.Date.ToUniversalDateTime(),
                JsonConvert.SerializeObject(new { Status = promena.NewInvoiceStatus, LastModifiedUtc = promena.Date.ToUniversalDateTime(), promena.Comment })));
            var saved = app.Invoice.GetInvoiceById(invoice.Id);
            Assert.Equal(("Rejected", InvoiceStatusType.Rejected, "odgovor"), (saved.EFakStatus, saved.InvoiceStatus.Status, saved.InvoiceStatus.Comment));
            Assert.Equal(saved.EFakStatusDatum, saved.InvoiceStatus.LastModifiedUtc);
        }

        [Fact]
        public async Task PurchaseInvoiceIsDownloadedApprovedAndImported()
        {
            // A random nine-digit PIB gives a supplier not yet in the partner table, and "D-" plus
            // the PIB gives a fresh invoice number.
            string pib = new Random().Next(100000000, 999999999).ToString();
            // Places the invoice on the host as a purchase invoice dated yesterday, so the change
            // search over yesterday and today finds it.
            var arrived = await Http.PostAsync($"{Host}/_test/purchase-invoice?date={DateTime.Today.AddDays(-1):yyyy-MM-dd}", new StringContent(Ubl(TestSetup.SaveInvoice("Racun", "D-" + pib), pib)));
            string id = JObject.Parse(await arrived.Content.ReadAsStringAsync())["PurchaseInvoiceId"].ToString();
            // The envelope carries the document code, the embedded PDF and the header ids used
            // below.
            string envelope = (await sef.GetUlaznuFakturuXml(id)).Data;
            Assert.Equal(UblDocumentCode.Racun, envelope.DocumentCode());
            Assert.Equal("%PDF-1.4 D-" + pib, Encoding.ASCII.GetString(envelope.ToDocumentHeader().DocumentPdf.FileBytes));

            // ConfirmDialog.ApproveInvoice; a second answer is refused
            var odobrena = (await sef.OdobriOdbijUlaznuFakturu(id, true, "u redu")).Data.ToObject<ApproveViewModel>();
            Assert.Equal((true, "D-" + pib, "Approved"), (odobrena.Success, odobrena.Invoice.InvoiceNumber, odobrena.Invoice.Status));
            // A later rejection of the same invoice is refused, with Success false.
            Assert.False((await sef.OdobriOdbijUlaznuFakturu(id, false, "ne")).Data.ToObject<ApproveViewModel>().Success);
            var promene = await sef.GetUlazneFaktureChanges(new[] { DateTime.Today.AddDays(-1), DateTime.Today });
            Assert.Equal("Approved", promene.Data.Single(p => p.PurchaseInvoiceId == id).NewInvoiceStatus);

            // ApiInvoiceList.Import_Click and ImportInvoiceToDb, with the new partner and its opening card entered on the way
            var status = (await sef.GetStatusPurchaseInvoice(id)).Data.ToObject<InvoiceStatus>();
            Assert.Equal(InvoiceStatusType.Approved, status.Status);
            // The envelope's UBL is cast to InvoiceType and converted as the import does. It then
            // gets a new local id and both SEF ids.
            var invoice = ((InvoiceType)envelope.ToUblInvoice21()).FromUblInvoiceTypeTypeToViewModel();
            invoice.Id = app.Invoice.GenereteID().ToString("N");
            invoice.PurchaseInvoiceId = id;
            invoice.SalesInvoiceId = envelope.ToDocumentHeader().SalesInvoiceId;
            // Neither the UR- number nor the supplier's PIB exists yet. The supplier is saved with
            // a new id and an opening card of 100.
            Assert.False(app.Invoice.CheckInvoiceEIdExist("UR-" + invoice.BrojRacuna));
            Assert.False(app.Partner.CheckPibExist(invoice.Dobavljac.PIB));
            invoice.Dobavljac.Id = Guid.NewGuid().ToString();
            app.Partner.AddToPartnerTable(invoice.Dobavljac);
            app.Card.AddToCardTable(new CardViewModel { Id = app.Card.GenerateCardId().ToString(), PartnerId = invoice.Dobavljac.Id, Demand = 100, Balance = 100, CreateDate = DateTime.Now });
            invoice.BrojRacuna = "UR-" + invoice.BrojRacuna;
            app.Invoice.AddToInvoice(invoice);
            // The document's card line has Demand equal to the invoice total and no Debt set.
            var card = new CardViewModel { Id = app.Card.GenerateCardId().ToString(), PartnerId = invoice.Dobavljac.Id, DocumentType = DocumentType.Ulazni.ToString(),
                                           DocumentNumber = invoice.BrojRacuna, CreateDate = DateTime.Now, DocumentDate = invoice.DatumIzdavanja, Demand = invoice.UkupanIznos };
            // Balance = previous balance + Demand - Debt. With the opening 100 and a total of
            // 2900, this gives 3000.
            card.Balance = app.Card.GetSalod(card.PartnerId) + card.Demand - card.Debt;
            app.Card.AddToCardTable(card);

            // Invoice.GetStatus of the received invoice
            app.Invoice.UpdatePurchaseInvoiceStatus(id, status.Status.ToString(), status.LastModifiedUtc);
            var saved = app.Invoice.GetInvoiceById(invoice.Id);
            Assert.Equal(("UR-D-" + pib, "Approved", 2), (saved.BrojRacuna, saved.EFakStatus, saved.Stavke.Count));
            Assert.Equal(pib, saved.Dobavljac.PIB);
            // Item 1 totals its 1500 base plus 20 % PDV: 1500 × 1.2 = 1800.
            Assert.Equal(1500m * 1.2m, saved.Stavke.Single(s => s.RedniBroj == "1").Ukupno);
            Assert.Equal(100 + 2900m, app.Card.GetSalod(invoice.Dobavljac.Id));
        }

        [Fact]
        public async Task RefusedRequestsReachTheCallerWithTheServersMessage()
        {
            // A wrong key yields Error with the message "Unauthorized" in the result.
            var wrongKey = await new SefClient(Host, "wrong-key").GetStatus("1");
            Assert.Equal((RequestStatus.Error, "Unauthorized"), (wrongKey.Status, wrongKey.Message));
            // XML that is not a UBL 2.1 Invoice is refused with BadRequest and the server's
            // reason.
            var notUbl = await sef.SendInvoice("<Racun/>", null, Guid.NewGuid().ToString("N"), "No");
            Assert.Equal(RequestStatus.BadRequest, notUbl.Status);
            Assert.Contains("not a UBL 2.1 Invoice", notUbl.Message);

            // ApiInvoiceList.GetAll_Click: a day that could not be fetched is reported, not shown as a day without changes
            var sales = await new SefClient(Host, "wrong-key").GetIzlazneFaktureChanges(new[] { DateTime.Today });
            var purchases = await new SefClient(Host, "wrong-key").GetUlazneFaktureChanges(new[] { DateTime.Today });
            Assert.Equal((RequestStatus.Error, RequestStatus.Error), (sales.Status, purchases.Status));
            Assert.Contains(DateTime.Today.ToString(), purchases.Message);
        }

        [Fact]
        public void SearchWordsAreEscapedInTheQuery()
        {
            var search = new DigitalnaFaktura.Transport.ViewModel.InvoiceSearchModel { ReceiverKeyWords = "Petar & Sin", SenderKeyWords = "a=b" };
            // Both keywords are percent-escaped: space as %20, & as %26, = as %3D. The query
            // starts with "?&".
            Assert.Equal("?&receiverKeyWords=Petar%20%26%20Sin&senderKeyWords=a%3Db", search.ToQueryString());
        }
    }
}
