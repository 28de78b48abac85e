/*
 * Modal window that shows the image handed to its constructor, assigning it on Loaded, and lets
 * the user zoom with the mouse wheel and pan by dragging with the left button. Both gestures edit
 * transforms found inside the image's RenderTransform, which must be a TransformGroup holding a
 * ScaleTransform and a TranslateTransform.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Interaction logic for ScreenPreview.xaml
    /// </summary>
    public partial class ScreenPreview : Window
    {
        private BitmapImage _image;
        /// <summary>
        /// Offset of the image and mouse position within the border at the moment of the
        /// left-button press; dragging measures from these.
        /// </summary>
        private Point origin = new Point(), start = new Point();

        public ScreenPreview()
        {
            InitializeComponent();
        }

        public ScreenPreview(BitmapImage image)
        {
            InitializeComponent();
            _image = image;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            imgScreenPreview.Source = _image;
        }

        private void imgScreenPreview_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var trans = (ScaleTransform)((TransformGroup)imgScreenPreview.RenderTransform).Children.First(tr => tr is ScaleTransform);
            // Each wheel notch changes both axes by 0.2 with a floor of 0.2: 1.0 goes to 1.2 on
            // wheel up, and 0.3 goes to 0.2 on wheel down, not 0.1.
            var step = e.Delta > 0 ? 0.2 : -0.2;
            trans.ScaleX = System.Math.Max(0.2, trans.ScaleX + step);
            trans.ScaleY = System.Math.Max(0.2, trans.ScaleY + step);
        }

        private void imgScreenPreview_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (imgScreenPreview.IsMouseCaptured)
            {
                var trans = (TranslateTransform)((TransformGroup)imgScreenPreview.RenderTransform).Children.First(tr => tr is TranslateTransform);
                // From a press at (100,50) with origin (0,0), moving to (130,40) gives v =
                // (-30,10), so the image shifts to (30,-10).
                Vector v = start - e.GetPosition(border);
                trans.X = origin.X - v.X;
                trans.Y = origin.Y - v.Y;
            }
        }

        private void imgScreenPreview_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Capture keeps move events arriving while the cursor leaves the image; MouseMove pans
            // only while captured.
            imgScreenPreview.CaptureMouse();
            var translateTransform = (TranslateTransform)((TransformGroup)imgScreenPreview.RenderTransform).Children.First(tr => tr is TranslateTransform);
            start = e.GetPosition(border);
            origin = new Point(translateTransform.X, translateTransform.Y);
        }

        private void imgScreenPreview_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            imgScreenPreview.ReleaseMouseCapture();
        }
    }
}
