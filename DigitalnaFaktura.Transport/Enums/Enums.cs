/*
 * Invoice direction filter; numbering starts at 1, so default zero means no filter.
 */
namespace DigitalnaFaktura.Transport.Enums
{
    using System.ComponentModel;

    public enum InvoiceType
    {
        [Description("All")]
        All = 1,
        [Description("Send")]
        Send,
        [Description("Received")]
        Received,
    }
}
