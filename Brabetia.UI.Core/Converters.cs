/*
 * A WPF value converter that hides elements bound to null or empty-string values and shows them
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Brabetia.UI.Core
{
    /// <summary>
    /// Converter koji vraca Collapsed za prazne vrednosti, inace Visible
    /// </summary>
    public class VisiblityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value is judged by its ToString, e.g. 0 gives "0", length 1, so Visible.
            return (value == null || value.ToString().Length == 0) ? Visibility.Collapsed : Visibility.Visible; 
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value == null || value.ToString().Length == 0) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
