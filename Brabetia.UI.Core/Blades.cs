/*
 * A list of open blades that also docks and undocks them through the shared window manager.
 * ShowBlade keeps Ids unique. An older blade with the same Id is detached from its parent and
 * removed with its descendants. The new blade is then linked to its parent, pinned on the left and
 * appended.
 */
using MixModes.Synergy.VisualFramework.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Brabetia.UI.Core
{
    public class Blades : List<Blade>
    {
        WindowsManager _windowsManager;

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

        public void ShowBlade(Blade blade)
        {
            ShowBlade(blade, null);
        }

        public void ShowBlade(Blade blade, Blade parentBlade)
        {
            ShowBlade(blade, parentBlade, false);
        }

        public void ShowBlade(Blade blade, Blade parentBlade, bool closeChildren)
        {
            var currentBlade = this.FirstOrDefault(a => a.Id == blade.Id);
            if (closeChildren)
            {
                // closeChildren needs a non-null parentBlade; with null this line throws.
                WindowsManager.RemovePinnedWindow(parentBlade.Children.ToDockPaneList());
                parentBlade.Children.ForEach(b => RemoveBlade(b));
                parentBlade.Children.Clear();
            }

            if (currentBlade != null)
            {
                // Example: showing a second InvoiceDetails blade first drops the one already open,
                // so the list ends with one blade of that Id.
                currentBlade.ParentBlade?.Children.Remove(currentBlade);
                RemoveBlade(currentBlade);
            }

            if (parentBlade != null)
            {
                blade.ParentBlade = parentBlade;
                parentBlade.Children.Add(blade);
            }
            WindowsManager.AddPinnedWindow(blade, Dock.Left);
            Add(blade);
        }

        public void RemoveBlade(Blade blade)
        {
            // Children are handled first, so a whole subtree leaves both the window manager and
            // the list.
            blade.Children.ForEach(a => RemoveBlade(a));
            WindowsManager.RemovePinnedWindow(blade);
            Remove(blade);
        }
    }

    public static class BladesExtensions
    {
        public static List<DockPane> ToDockPaneList(this List<Blade> blades)
        {
            return blades.Cast<DockPane>().ToList();
        }
    }
}
