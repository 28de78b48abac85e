/*
 * Acts as the settings menu: each button handler builds a new Blade with an id from
 * BladeEnums.SettingsName, a header, a minimum width and a freshly created content control, then
 * passes it to Blades.ShowBlade together with this control's own blade. That blade is looked up
 * only in OnLoaded, so the handlers depend on load having run first. The license handler also
 * calls the settings' API-details step before opening its blade.
 */
using System.Windows;
using Brabetia.UI.Core;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : BaseUserControl
    {
        /// <summary>
        /// Blade that hosts this menu, found by the SettingsList id; every opened blade is shown in
        /// relation to it.
        /// </summary>
        Blade _currentBlade;
        public Settings()
        {
            InitializeComponent();
        }

        private void btnApi_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.API.ToString();
            blade.Header = "Sef Host";
            // Minimum widths vary per blade, from 320 for Logo to 1040 for the certificate picker.
            blade.MinWidth = 358;
            Api Api = new Api();
            blade.Content = Api;
            // A new control instance is created on every click, so its state is built afresh each
            // time it opens.
            Blades.ShowBlade(blade, _currentBlade, true);
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {

            _currentBlade = CurrentBlade(BladeEnums.SettingsName.SettingsList.ToString());
        }

        private void btnFirm_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.Firm.ToString();
            blade.Header = "Podešavanja firme";
            blade.MinWidth = 358;
            Firm firm = new Firm();
            blade.Content = firm;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnPodesavanja_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.FirmData.ToString();
            blade.Header = "Podešavanja dokumenata";
            blade.MinWidth = 358;
            PodesavanjaDokumenata podesavanja = new PodesavanjaDokumenata();
            blade.Content = podesavanja;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnCert_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.Cert.ToString();
            blade.Header = "Izbor sertifikata";
            blade.MinWidth = 1040;
            Cert cert = new Cert();
            blade.Content = cert;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnLogo_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.Logo.ToString();
            blade.Header = "Logo podešavanja";
            blade.MinWidth = 320;
            Logo Logo = new Logo();
            blade.Content = Logo;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnBackUpDB_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.Backup.ToString();
            blade.Header = "Backup DB";
            blade.MinWidth = 360;
            BackupDB backupDB = new BackupDB();
            blade.Content = backupDB;
            Blades.ShowBlade(blade, _currentBlade, true);
        }


        private void btnScreen_Click(object sender, RoutedEventArgs e)
        {
            Blade blade = new Blade();
            // Screen looks up its own blade by this same Templates id to add its Save and Preview
            // buttons, so the two ids must stay in step.
            blade.Id = BladeEnums.SettingsName.Templates.ToString();
            blade.Header = "Izbor šablona";
            blade.MinWidth = 500;
            Screen screen = new Screen();
            blade.Content = screen;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnApiReceiver_Click(object sender, RoutedEventArgs e)
        {

            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.ApiReceiver.ToString();
            blade.Header = "DF Prijemnik";
            blade.MinWidth = 358;
            ApiReceiver ApiReceiver = new ApiReceiver();
            blade.Content = ApiReceiver;
            Blades.ShowBlade(blade, _currentBlade, true);

        }

        private void btnLicense_Click(object sender, RoutedEventArgs e)
        {
            // Called before the License blade is created; any return value is discarded, so its
            // effect lies within the settings object.
            _app.Settings.GetApiDetails();
            Blade blade = new Blade();
            blade.Id = BladeEnums.SettingsName.License.ToString();
            blade.Header = "Licence";
            blade.MinWidth = 400;

            License license = new License();
            blade.Content = license;
            Blades.ShowBlade(blade, _currentBlade, true);
        }
    }
}
