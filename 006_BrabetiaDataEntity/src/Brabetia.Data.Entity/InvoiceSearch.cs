namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;
    using Sef.Db.Attributes;

    public class InvoiceSearch
    {
    }
}
