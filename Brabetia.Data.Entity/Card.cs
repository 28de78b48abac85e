/*
 * Plain data class for a card row: string identifiers, document fields, three decimal amounts and
 * dates, with no logic or validation.
 */
namespace Brabetia.Data.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Card
    {
        public string Id { get; set; }

        public string PartnerId { get; set; }

        public string DocumentNumber { get; set; }

        public string DocumentType { get; set; }

        public DateTime CreateDate { get; set; }

        public decimal Debt { get; set; }

        public decimal Demand { get; set; }

        public decimal Balance { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// Nullable, unlike CreateDate, so an absent date stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DocumentDate { get; set; }
    }
}
