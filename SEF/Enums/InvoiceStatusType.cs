namespace SEF.Enums
{
    /// <summary>
    /// Statusi fakture na SEF-u (prodajne i ulazne)
    /// </summary>
    public enum InvoiceStatusType
    {
        /// <summary>
        /// Values are positional from zero, so inserting a member shifts the number of every member
        /// after it.
        /// </summary>
        New,
        Draft,
        Sent,
        Paid,
        Mistake,
        OverDue,
        Archived,
        Sending,
        Deleted,
        Approved,
        Rejected,
        Cancelled,
        Storno,
        Unknown,
        Seen,
        Reminded,
        ReNotified,
        Received,
        SentToSef,
        Accepted
    }
}
