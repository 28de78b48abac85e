/*
 * The help menu blade. On load it finds its own HelpList blade, and its two buttons each create a
 * new child blade holding either the help details panel or the About panel. The ids given to these
 * blades match the ids that those panels look up when they load.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Brabetia.UI.Core;

namespace Brabetia.Controls.Help
{
	/// <summary>
	/// Interaction logic for Help.xaml
	/// </summary>
	public partial class Help : BaseUserControl
	{
		Blade _currentBlade;

		public Help()
		{
			InitializeComponent();
		}

		private void InitBlade()
		{
			_currentBlade = CurrentBlade(BladeEnums.HelpName.HelpList.ToString());
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			InitBlade();
		}

		private void btnHelp_Click(object sender, RoutedEventArgs e)
		{
			Blade helpDetailsBlade = new Blade
			{
				Id = BladeEnums.HelpName.Details.ToString(),
				Header = "Pomoć",
				MinWidth = 450,
			};

			HelpDetails helpDetails = new HelpDetails();
			
			helpDetailsBlade.Content = helpDetails;
			// The new blade opens as a child of the HelpList blade, so _currentBlade must already
			// be set by OnLoaded.
			Blades.ShowBlade(helpDetailsBlade, _currentBlade, true);
		}

		private void btnAbout_Click(object sender, RoutedEventArgs e)
		{
			Blade aboutBlade = new Blade
			{
				Id = BladeEnums.HelpName.About.ToString(),
				Header = "O nama",
				MinWidth = 240,
			};

			About about = new About();

			aboutBlade.Content = about;
			Blades.ShowBlade(aboutBlade, _currentBlade, true);
		}
		
	}
}
