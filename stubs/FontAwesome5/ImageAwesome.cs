// Stand-in for FontAwesome5 (not served here): the icons that ResourcesUI names, drawn like the FontAwesome.WPF stand-in draws its own.
using System.Windows.Media;

namespace FontAwesome5
{
    public enum EFontAwesomeIcon
    {
        Solid_PlusCircle = 0xE710, Regular_Edit = 0xE70F, Solid_Check = 0xE73E, Solid_File = 0xE8A5,
        Solid_FileAlt = 0xE7C3, Regular_Copy = 0xE8C8, Solid_FilePdf = 0xEA90, Solid_Folder = 0xE8B7
    }
}

namespace FontAwesome5.WPF
{
    public static class ImageAwesome
    {
        public static ImageSource CreateImageSource(EFontAwesomeIcon icon, Brush foregroundBrush, double emSize)
            => FontAwesome.WPF.ImageAwesome.CreateImageSource((FontAwesome.WPF.FontAwesomeIcon)icon, foregroundBrush, emSize);
    }
}
