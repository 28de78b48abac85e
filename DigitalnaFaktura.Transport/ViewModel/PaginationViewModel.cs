namespace DigitalnaFaktura.Transport.ViewModel
{
    /// <summary>
    /// Paging and sorting state; a null page or page size is omitted from InvoiceSearchModel
    /// queries.
    /// </summary>
    public class PaginationViewModel
    {
        public int? CurrentPage { get; set; }

        public int? PageSize { get; set; }

        public int TotalPage { get; set; }

        public int TotalCount { get; set; }

        public string SortField { get; set; }

        public string SortType { get; set; }

    }

}
