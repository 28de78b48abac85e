/*
 * BackupDB is a settings screen for the single value BackUpDbLoc. LoadFields fills a text box from
 * the stored setting and adds a button that opens the Windows Forms folder dialog, starting at the
 * box's current text. Save writes the box's text back under the same key.
 */
using Brabetia.UI.Core;
using System.Windows;
using System.Windows.Controls;
using WF = System.Windows.Forms;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Folder (BackUpDbLoc) u koji MainWindow pri zatvaranju kopira bazu
    /// </summary>
    public class BackupDB : SettingsScreen
    {
        TextBox _txtFolder;

        public BackupDB() : base(BladeEnums.SettingsName.Backup)
        {
        }

        protected override void LoadFields()
        {
            // _txtFolder is assigned only here, so Save and the click handler depend on LoadFields
            // having run first.
            _txtFolder = AddField("Folder za backup baze", _app.Settings.GetSettingValue("BackUpDbLoc"));
            AddButton("Izaberi folder", OnChooseFolderClick);
        }

        protected override void Save()
        {
            _app.Settings.UpdateSettingsValue("BackUpDbLoc", _txtFolder.Text);
        }

        private void OnChooseFolderClick(object sender, RoutedEventArgs e)
        {
            using (var dialog = new WF.FolderBrowserDialog { SelectedPath = _txtFolder.Text })
            {
                // If the dialog is cancelled, the text box keeps its previous value.
                if (dialog.ShowDialog() == WF.DialogResult.OK)
                {
                    _txtFolder.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
