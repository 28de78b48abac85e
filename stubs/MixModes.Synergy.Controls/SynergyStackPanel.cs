// Stand-in for MixModes.Synergy.Controls (not served here): the panel that MyMenu.xaml stacks its buttons in.
using System.Windows.Controls;

namespace MixModes.Synergy.Controls
{
    public class SynergyStackPanel : StackPanel
    {
    }
}
