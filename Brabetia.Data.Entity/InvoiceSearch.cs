/*
 * Declares a public class with no members, carrying no data.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class InvoiceSearch
    {
    }
}
