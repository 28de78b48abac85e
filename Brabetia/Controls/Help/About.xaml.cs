/*
 * The About panel for the help blades: on load it finds its own blade and shows the small logo,
 * and its links open in the system's default handler. The logo path comes from the business
 * resources and is written to the log before it is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Brabetia.Business.Core;
using Brabetia.UI.Core;

namespace Brabetia.Controls.Help
{
	/// <summary>
	/// Interaction logic for About.xaml
	/// </summary>
	public partial class About : BaseUserControl
	{
		Blade _currentBlade;

		public About()
		{
			InitializeComponent();
		}

		private void InitBlade()
		{
			// The About id must match the id that Help gives this blade when it opens it, or the
			// lookup finds a different blade.
			_currentBlade = CurrentBlade(BladeEnums.HelpName.About.ToString());
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			InitBlade();

			LoadLogo();
		}

		private void LoadLogo()
		{
			var logo = Business.Core.Resources.LogoMiniFile;
			Business.Core.Log.LogToFile(logo);
			// RelativeOrAbsolute accepts either a full path or a relative one from the resources.
			this.logoMini.Source = new BitmapImage(new Uri(logo, UriKind.RelativeOrAbsolute));
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// UseShellExecute hands the URL to the operating system, which opens it with the
			// registered default application. Without it, starting a URL as a process fails on
			// .NET Core.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
			e.Handled = true;
		}
	}
}
