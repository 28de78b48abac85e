/*
 * The help text panel: on load it finds its own Details blade, and hyperlinks in the text open in
 * the system's default handler instead of navigating inside the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Brabetia.UI.Core;

namespace Brabetia.Controls.Help
{
	/// <summary>
	/// Interaction logic for HelpDetails.xaml
	/// </summary>
	public partial class HelpDetails : BaseUserControl
	{
		Blade _currentBlade;

		public HelpDetails()
		{
			InitializeComponent();
		}

		private void InitBlade()
		{
			_currentBlade = CurrentBlade(BladeEnums.HelpName.Details.ToString());
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			InitBlade();
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
			// Marking the event handled stops WPF from also trying to navigate on its own.
			e.Handled = true;
		}
	}
}
