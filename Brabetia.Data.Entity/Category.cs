/*
 * Pairs a string Id with a string Value, with no other members or logic.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class Category
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }
}
