/*
 * A static catalogue of toolbar and button icons. Each is built on demand as a black image at size
 * 20, from either the older FontAwesome.WPF package or the FontAwesome5.WPF package, chosen per
 * icon by the namespace in the call. Every getter calls CreateImageSource on each read, so nothing
 * is cached here and callers get a new image every time. Several property names differ from the
 * glyph they draw, so check the glyph before reusing a property.
 */
using FontAwesome.WPF;
using FontAwesome5.WPF;
using System.Windows.Media;

namespace Brabetia.UI.Core
{
    public static class ResourcesUI
    {
        /// <summary>
        /// Shared colour for every icon; changing it here recolours all icons created afterwards.
        /// </summary>
        static SolidColorBrush Foreground
        {
            get
            {
                return Brushes.Black;
            }
        }

        /// <summary>
        /// Not readonly: assigning a new value changes the size of icons created after that, while
        /// images already handed out keep their old size.
        /// </summary>
        static double IconSize = 20;
        /// <summary>
        /// Font Awesome 5 solid plus-circle glyph.
        /// </summary>
        public static ImageSource AddIcon
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_PlusCircle, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Font Awesome 5 regular (outlined) edit glyph, not the solid one.
        /// </summary>
        public static ImageSource Edit
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Regular_Edit, Foreground, IconSize);
            }
        }
        public static ImageSource Check
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_Check, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined check circle from the older package, unlike Check, which is the Font Awesome 5
        /// solid check mark.
        /// </summary>
        public static ImageSource CheckO
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.CheckCircleOutline, Foreground, IconSize);
            }
        }

        /// <summary>
        /// Paperclip glyph from the older package.
        /// </summary>
        public static ImageSource Paperclip
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Paperclip, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined checked square from the older package.
        /// </summary>
        public static ImageSource CheckSquerO
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.CheckSquareOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the unlocked padlock glyph, not a key.
        /// </summary>
        public static ImageSource Key
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.UnlockAlt, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Floppy-disk save glyph from the older package.
        /// </summary>
        public static ImageSource SaveIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Save, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws a list of checked tasks.
        /// </summary>
        public static ImageSource TaskIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Tasks, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined blank file from the older package; InvoiceIcon is the solid Font Awesome 5
        /// file.
        /// </summary>
        public static ImageSource FileO
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.FileOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Circular refresh arrows, distinct from Reload below.
        /// </summary>
        public static ImageSource RefreshIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Refresh, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Double chevron pointing down.
        /// </summary>
        public static ImageSource AngleDoubleDown
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.AngleDoubleDown, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined paper-plane send glyph.
        /// </summary>
        public static ImageSource SendIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.SendOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined trash can glyph.
        /// </summary>
        public static ImageSource DeleteIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.TrashOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Solid plain file from Font Awesome 5.
        /// </summary>
        public static ImageSource InvoiceIcon
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_File, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Solid file with text lines, which sets it apart from InvoiceIcon's plain file.
        /// </summary>
        public static ImageSource PreInvoiceIcon
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_FileAlt, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Font Awesome 5 regular copy glyph.
        /// </summary>
        public static ImageSource CopyInvoce
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Regular_Copy, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Solid PDF file glyph.
        /// </summary>
        public static ImageSource PdfIcon
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_FilePdf, Foreground, IconSize);
            }
        }

        /// <summary>
        /// Solid folder from Font Awesome 5.
        /// </summary>
        public static ImageSource FolderIcon
        {
            get
            {
                return FontAwesome5.WPF.ImageAwesome.CreateImageSource(FontAwesome5.EFontAwesomeIcon.Solid_Folder, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Cloud with a downward arrow; Download below draws a plain download arrow.
        /// </summary>
        public static ImageSource CloudDownload
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.CloudDownload, Foreground, IconSize);
            }
        }
        public static ImageSource Download
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Download, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Open eye glyph.
        /// </summary>
        public static ImageSource Eye
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Eye, Foreground, IconSize);
            }
        }

        /// <summary>
        /// Draws a hard-drive glyph.
        /// </summary>
        public static ImageSource BackupIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.HddOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws a magnifier with a plus sign.
        /// </summary>
        public static ImageSource ScreenIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.SearchPlus, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the retweet arrows.
        /// </summary>
        public static ImageSource Change
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Retweet, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the reply arrow, not a circular reload.
        /// </summary>
        public static ImageSource Reload
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Reply, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws a generic table glyph; the Excel file glyph is used by ExportIcon instead.
        /// </summary>
        public static ImageSource ExcelIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Table, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined Excel file glyph.
        /// </summary>
        public static ImageSource ExportIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.FileExcelOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the forward-arrow glyph.
        /// </summary>
        public static ImageSource MailForward
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.MailForward, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the @ sign.
        /// </summary>
        public static ImageSource AtIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.At, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the StackExchange logo glyph.
        /// </summary>
        public static ImageSource StatusIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.StackExchange, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined file with code brackets.
        /// </summary>
        public static ImageSource FileCodeO
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.FileCodeOutline, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws the close (X) glyph.
        /// </summary>
        public static ImageSource CancelIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Close, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Draws a prohibition circle.
        /// </summary>
        public static ImageSource BanIcon
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.Ban, Foreground, IconSize);
            }
        }
        /// <summary>
        /// Outlined window with a close mark.
        /// </summary>
        public static ImageSource WindowCloseO
        {
            get
            {
                return FontAwesome.WPF.ImageAwesome.CreateImageSource(FontAwesomeIcon.WindowCloseOutline, Foreground, IconSize);
            }
        }
    }
}
