// Stand-in for MixModes.Synergy.VisualFramework (not served here): the icon that a button carries (attached Icon and Size)
// and the icons MyMenu.xaml names; an icon is a glyph of the Windows font "Segoe MDL2 Assets", drawn by the App.xaml button style.
using System.Windows;

namespace MixModes.Synergy.VisualFramework.Controls
{
    public enum SynergyIconSize { Large }

    public static class SynergyIcon
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.RegisterAttached("Icon", typeof(string), typeof(SynergyIcon));
        public static readonly DependencyProperty SizeProperty = DependencyProperty.RegisterAttached("Size", typeof(SynergyIconSize), typeof(SynergyIcon));

        public static string GetIcon(DependencyObject element) => (string)element.GetValue(IconProperty);
        public static void SetIcon(DependencyObject element, string value) => element.SetValue(IconProperty, value);
        public static SynergyIconSize GetSize(DependencyObject element) => (SynergyIconSize)element.GetValue(SizeProperty);
        public static void SetSize(DependencyObject element, SynergyIconSize value) => element.SetValue(SizeProperty, value);
    }
}

namespace MixModes.Synergy.VisualFramework.Icons
{
    public static class Custom
    {
        public static readonly string partner = "\uE716";
        public static readonly string document = "\uE8A5";
        public static readonly string avance = "\uE8C7";
        public static readonly string izlazni = "\uE8AD";
        public static readonly string ulazni = "\uE896";
        public static readonly string invoiceback = "\uE753";
        public static readonly string productBox = "\uE7B8";
        public static readonly string config = "\uE713";
        public static readonly string help = "\uE897";
        public static readonly string file = "\uE8B7";
    }
}
