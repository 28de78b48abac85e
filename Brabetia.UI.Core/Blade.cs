/*
 * A dock pane with an Id, toolbar buttons, a parent/child tree of other blades and untyped
 * properties for attached data. When a Close event reaches it, the blade that raised the event has
 * its descendants unpinned from the window manager and removed from the shared blade list. That
 * blade then leaves the list itself, and its toolbar is emptied.
 */
using MixModes.Synergy.VisualFramework.Windows;
using System.Collections.Generic;
using System.Windows;

namespace Brabetia.UI.Core
{
    public class Blade : DockPane
    {
        WindowsManager _windowsManager;
        Blades Blades;

        public string Id { get; set; }
        public WindowsManager WindowsManager
        {
            get
            {
                if (_windowsManager == null)
                {
                    _windowsManager = Application.Current.Properties["WindowsManager"] as WindowsManager;
                }
                return _windowsManager;
            }
        }
        public List<ToolbarButton> ToolbarCommands { get; set; }
        public List<Blade> Children { get; set; }
        public Blade ParentBlade { get; set; }
        public object Entity { get; set; }
        public object HelpEntity { get; set; }
        public object ViewBag { get; set; }
        public bool OverwriteDefault { get; set; }
        public void Refresh()
        {

        }

        public Blade()
        {
            Children = new List<Blade>();
            ToolbarCommands = new List<ToolbarButton>();
            // Captured once at construction; a blade built before the "Blades" property is set
            // keeps null here.
            Blades = Application.Current.Properties["Blades"] as Blades;
            base.Close += RemoveBladeFromList;
        }

        void RemoveBladeFromList(object sender, RoutedEventArgs e)
        {
            // The closed blade is taken from the event's original source, not from this instance.
            var blade = (Blade)e.OriginalSource;
            if (blade.Children.Count > 0)
            {
                foreach (var item in blade.Children)
                {
                    RemoveBlade(item);
                }
            }
            Blades.Remove(blade);
            blade.ToolbarCommands.Clear();
        }

        void RemoveBlade(Blade blade)
        {
            // Depth-first: the deepest descendants are removed before their parents.
            blade.Children.ForEach(a => RemoveBlade(a));
            WindowsManager.RemovePinnedWindow(blade);
            Blades.Remove(blade);
            blade.ToolbarCommands.Clear();
        }
    }
}
