/*
 * A TextBox that always wraps its text and selects its whole content each time it gets focus, so
 * typing replaces the old value instead of appending to it.
 */
using Brabetia.Business.Contracts;
using System.Windows;
using System.Windows.Controls;

namespace Brabetia.UI.Core
{
    public class BaseTextBox : TextBox
    {
        IApp _app;
        public BaseTextBox()
        {
            // Null when the "App" application property is missing or is not an IApp, since the
            // as-cast does not throw.
            _app = Application.Current.Properties["App"] as IApp;
            this.GotFocus += txtBox_GotFocus;
            this.TextWrapping = TextWrapping.Wrap;
        }
        
        void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = (sender as TextBox);
            if (!string.IsNullOrWhiteSpace(txtBox.Text))
            {
                txtBox.ClearValue(TextBox.BorderBrushProperty);
            }
            else
            {
                txtBox.BorderBrush = System.Windows.Media.Brushes.Red;
            }
        }
        void txtBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = (sender as TextBox);
            txtBox.SelectAll();
        }
    }
}
