/*
 * Settable data record holding a code, a symbol, three name strings and a short-list flag, with no
 * behaviour of its own.
 */
namespace Brabetia.Business.Core.JediniceMere
{
    public class JedinicaMere
    {
        public string Code { get; set; }
        public string Symbol { get; set; }
        public string NameEng { get; set; }
        public string NameSrbLtn { get; set; }
        public string NameSrbCyr { get; set; }
        public bool IsOnShortList { get; set; }
    }
}
