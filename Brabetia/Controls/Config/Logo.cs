/*
 * Logo is the logo screen. It shows the stored logo if LogoFile exists and lets the user pick a
 * PNG or JPEG, which is previewed at once. On Save it copies the picked file to LogoFile and
 * stores it in the Logo setting as an HTML img tag with a base64 data URI. Until a file is picked
 * in this screen, Save changes nothing.
 */
using Brabetia.UI.Core;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Brabetia.Business.Core.Resources;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Logo firme: podesavanje Logo (img sa slikom u base64) koje odstampani racun prikazuje, slika u LogoFile
    /// </summary>
    public class Logo : SettingsScreen
    {
        readonly Image _image = new Image { MaxHeight = 150, Margin = new Thickness(0, 6, 0, 0) };
        string _fileName;

        public Logo() : base(BladeEnums.SettingsName.Logo)
        {
        }

        protected override void LoadFields()
        {
            Fields.Children.Add(_image);
            if (File.Exists(LogoFile))
            {
                ShowImage(LogoFile);
            }
            AddButton("Izaberi logo", OnChooseLogoClick);
        }

        protected override void Save()
        {
            // With no new pick, the existing file and setting stay as they are.
            if (_fileName == null)
            {
                return;
            }
            byte[] bytes = File.ReadAllBytes(_fileName);
            // The target folder is created if it is missing; CreateDirectory does nothing when it
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(LogoFile));
            File.WriteAllBytes(LogoFile, bytes);
            // For logo.png the tag is <img src="data:image/png;base64,…" />. The extension is used
            // as it stands, so a .jpg file gives image/jpg.
            _app.Settings.UpdateSettingsValue("Logo", "<img src=\"data:image/" + Path.GetExtension(_fileName).TrimStart('.') + ";base64," + Convert.ToBase64String(bytes) + "\" />");
        }

        private void OnChooseLogoClick(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Slike (*.png;*.jpg;*.jpeg)|*.png;*.jpg;*.jpeg" };
            if (dialog.ShowDialog() == true)
            {
                _fileName = dialog.FileName;
                ShowImage(_fileName);
            }
        }

        private void ShowImage(string path)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad reads the whole file at EndInit and keeps no handle on it, so Save can later
            // overwrite LogoFile while it is displayed.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(path);
            bitmap.EndInit();
            _image.Source = bitmap;
        }
    }
}
