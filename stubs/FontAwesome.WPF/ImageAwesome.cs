// Stand-in for FontAwesome.WPF (not served here): the icons that ResourcesUI names, drawn as glyphs of the Windows font "Segoe MDL2 Assets".
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        CheckCircleOutline = 0xE930, Paperclip = 0xE723, CheckSquareOutline = 0xE73A, UnlockAlt = 0xE785, Save = 0xE74E,
        Tasks = 0xE9D5, FileOutline = 0xE7C3, Refresh = 0xE72C, AngleDoubleDown = 0xE70D, SendOutline = 0xE724,
        TrashOutline = 0xE74D, CloudDownload = 0xEBD3, Download = 0xE896, Eye = 0xE890, HddOutline = 0xEDA2,
        SearchPlus = 0xE8A3, Retweet = 0xE895, Reply = 0xE97A, Table = 0xE80A, FileExcelOutline = 0xE9F9,
        MailForward = 0xE89C, At = 0x40, StackExchange = 0xE8F1, FileCodeOutline = 0xE943, Close = 0xE711,
        Ban = 0xE733, WindowCloseOutline = 0xE8BB
    }

    /// <summary>
    /// A static class in this stub, unlike FontAwesome.WPF, where ImageAwesome is an Image control
    /// that also offers this static method.
    /// </summary>
    public static class ImageAwesome
    {
        public static ImageSource CreateImageSource(FontAwesomeIcon icon, Brush foregroundBrush, double emSize)
        {
            var glyph = new FormattedText(((char)icon).ToString(), CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Segoe MDL2 Assets"), emSize, foregroundBrush, 1);
            return new DrawingImage(new GeometryDrawing(foregroundBrush, null, glyph.BuildGeometry(new Point())));
        }
    }
}
