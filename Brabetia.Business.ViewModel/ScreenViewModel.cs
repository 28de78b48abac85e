/*
 * Pairs a Name with a WPF BitmapImage; ImageLocation holds the image itself, not a path.
 */
using System.Windows.Media.Imaging;

namespace Brabetia.Business.ViewModel
{
    public class ScreenViewModel
    {
        public string Name { get; set; }
        public BitmapImage ImageLocation { get; set; }
    }
}
