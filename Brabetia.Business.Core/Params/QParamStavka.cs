/*
 * Settable item whose Display joins Id and Text, so Id "01" and Text "X" show as "01 - X".
 */
namespace Brabetia.Business.Core.Params
{
    public class QParamStavka
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Vrednost { get; set; }

        public string Display
        {
            get
            {
                return Id + " - " + Text;
            }
        }
    }
}
