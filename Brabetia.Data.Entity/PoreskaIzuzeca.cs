/*
 * Record with an int ReasonId in which every other field, such as Law, Article and Text, is held
 * as a string.
 */
namespace Brabetia.Data.Entity
{
    public class PoreskaIzuzeca
    {
        public int ReasonId { get; set; }

        public string Key { get; set; }

        public string Law { get; set; }

        public string Article { get; set; }

        public string Paragraph { get; set; }

        public string Point { get; set; }

        public string Subpoint { get; set; }

        public string Text { get; set; }

        public string FreeFormNote { get; set; }

        /// <summary>
        /// A string, like ActiveTo, so the active range is never parsed or checked here.
        /// </summary>
        public string ActiveFrom { get; set; }

        public string ActiveTo { get; set; }

        public string Category { get; set; }
    }
}
