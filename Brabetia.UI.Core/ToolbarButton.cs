/*
 * A Button that also carries a title, an icon image and a dynamic bag of extra data.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Brabetia.UI.Core
{
    public class ToolbarButton : Button
    {
        public string Title { get; set; }
        public ImageSource Icon { get; set; }
        public dynamic Bag { get; set; }
    }
}
