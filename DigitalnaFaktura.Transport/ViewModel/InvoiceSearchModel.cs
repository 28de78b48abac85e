/*
 * Invoice search filters plus paging, turned into a URL query string for a listing request.
 */
namespace DigitalnaFaktura.Transport.ViewModel
{
    using DigitalnaFaktura.Transport.Enums;
    using System;

    public class InvoiceSearchModel : PaginationViewModel
    {
        public string PartnerTaxId { get; set; }

        public string ReceiverKeyWords { get; set; }

        public string SenderKeyWords { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public InvoiceType Type { get; set; }

        /// <summary>
        /// The result always starts with "?" and each filter appends "&amp;name=value". A tax id of
        /// 123 and Type Send give "?&amp;taxid=123&amp;type=Send". With nothing set, the result is
        /// just "?". Sort fields and totals are never added.
        /// </summary>
        public string ToQueryString()
        {
            var queryString = "?";

            if (!string.IsNullOrEmpty(PartnerTaxId))
            {
                // Text values go through Uri.EscapeDataString, so a space becomes %20.
                queryString = $"{queryString}&taxid={Uri.EscapeDataString(PartnerTaxId)}";
            }

            if (!string.IsNullOrEmpty(ReceiverKeyWords))
            {
                queryString = $"{queryString}&receiverKeyWords={Uri.EscapeDataString(ReceiverKeyWords)}";
            }

            if (!string.IsNullOrEmpty(SenderKeyWords))
            {
                queryString = $"{queryString}&senderKeyWords={Uri.EscapeDataString(SenderKeyWords)}";
            }

            if (DateFrom.HasValue)
            {
                // The "s" format gives yyyy-MM-ddTHH:mm:ss with no time zone, and the value is not
                // escaped.
                queryString = $"{queryString}&dateFrom={DateFrom.Value.ToString("s")}";
            }

            if (DateTo.HasValue)
            {
                queryString = $"{queryString}&dateTo={DateTo.Value.ToString("s")}";
            }

            // The default 0 is skipped, and a set value is written by its enum name, such as
            // Received, not as a number.
            if (Type > 0)
            {
                queryString += $"&type={Type}";
            }

            // Null paging values are left out of the query.
            if (this.PageSize != null) queryString += $"&pageSize={this.PageSize}";
            if (this.CurrentPage != null) queryString += $"&currentPage={this.CurrentPage}";

            return queryString;
        }
    }
}
