/*
 * Declares a public class with no members, so instances carry no data.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FakturaZaglavlje
    {
    }
}
