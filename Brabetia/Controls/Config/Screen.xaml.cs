/*
 * Lists every PNG in the configured screen folder as a selectable template, marks the one named by
 * the stored "SelectedScreen" setting, and lets the user save a different choice or open a
 * zoomable preview of it. OnLoaded fixes the order: the blade is looked up first because the
 * toolbar buttons are added to it, and the list is filled before the stored name is matched
 * against its items. Each item's Name is the file name without ".png", and that string is what the
 * setting stores and what later lookups compare against. After a save or a preview, the selection
 * is applied again and its row refocused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Brabetia.Business.Core;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using System.IO;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Interaction logic for Screen.xaml
    /// </summary>
    public partial class Screen : BaseUserControl
    {
        /// <summary>
        /// Blade found under the Templates id; ToolbarSetup adds its buttons to it, so InitBlade
        /// must set it first.
        /// </summary>
        Blade _currentBlade;
        private void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.SettingsName.Templates.ToString());
        }
        public Screen()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Builds one view model per PNG, in the order GetFiles returns them, and adds each
        /// straight to the list control; an empty folder leaves the list empty.
        /// </summary>
        private void LoadScreensImages()
        {
            List<ScreenViewModel> screenImagesList = new List<ScreenViewModel>();


            DirectoryInfo dir = new DirectoryInfo(Brabetia.Business.Core.Resources.ScreenFolder);

            FileInfo[] dirFiles = dir.GetFiles("*.png");

            for (int i = 0; i < dirFiles.Length; i++)
            {
                ScreenViewModel ocScreen = new ScreenViewModel();
                ocScreen.Name = dirFiles[i].Name;
                // "Main.png" becomes "Main"; this bare name is saved to and matched against the
                // SelectedScreen setting.
                ocScreen.Name = ocScreen.Name.Replace(".png", "");
                ocScreen.ImageLocation = new BitmapImage(new Uri(dirFiles[i].FullName, UriKind.Absolute));
                screenImagesList.Add(ocScreen);
                listScreen.Items.Add(ocScreen);
            }
        }
        private void ToolbarSetup()
        {
            var saveButton = new ToolbarButton { Name = "Save", Title = "Sačuvaj", Icon = ResourcesUI.SaveIcon };
            saveButton.Click += OnSaveButtonClick;
            _currentBlade.ToolbarCommands.Add(saveButton);

            var previewButton = new ToolbarButton { Name = "Preview", Title = "Pregled", Icon = ResourcesUI.ScreenIcon };
            previewButton.Click += OnPreviewButtonClick;
            _currentBlade.ToolbarCommands.Add(previewButton);

            // Called after both commands have been added to the Templates blade, which it is given
            // by the same name.
            ToolbarCommands.CreateButtons(BladeEnums.SettingsName.Templates.ToString());

        }

        private void DBSelectedPreview()
        {//preview saved values from database
            // An empty or missing setting means nothing was saved yet, so no row is selected.
            string screenDB = _app.Settings.GetSettingValue("SelectedScreen");

            if (!string.IsNullOrEmpty(screenDB))
            {
                var scr = listScreen.Items.OfType<ScreenViewModel>().FirstOrDefault(a => a.Name == screenDB);
                // IndexOf gives -1 when no item has the saved name (scr is null); the fallback
                // below then focuses row 0.
                var index = listScreen.Items.IndexOf(scr);
                listScreen.SelectedItem = scr;
                // Forces layout so the row containers exist before ContainerFromIndex asks for
                // one.
                listScreen.UpdateLayout();
                index = index >= 0 ? index : 0;
                ((ListViewItem)listScreen.ItemContainerGenerator.ContainerFromIndex(index)).Focus();
            }
        }
        private void CurrentSelectedPreview()
        {//preview refresh on select
            var selectedScreen = (ScreenViewModel)listScreen.SelectedValue;
            if (selectedScreen == null)
                return;
            // Looks the item up again by name to get its index, then applies the selection again
            // and focuses the row, as needed after a modal preview closes.
            var scr = listScreen.Items.OfType<ScreenViewModel>().FirstOrDefault(a => a.Name == selectedScreen.Name);
            var index = listScreen.Items.IndexOf(scr);
            listScreen.SelectedItem = scr;
            listScreen.UpdateLayout();
            ((ListViewItem)listScreen.ItemContainerGenerator.ContainerFromIndex(index)).Focus();
        }

        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            ScreenViewModel screen = (ScreenViewModel)listScreen.SelectedValue;


            if (screen != null)
            {
                // A blank value means the setting has not been stored yet, so it is added;
                // otherwise the existing value is overwritten.
                if (string.IsNullOrWhiteSpace(_app.Settings.GetSettingValue("SelectedScreen")))
                {
                    _app.Settings.AddToSettings("SelectedScreen", screen.Name);
                }
                else
                {
                    _app.Settings.UpdateSettingsValue("SelectedScreen", screen.Name);
                }

                notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
            }

            ToolbarCommands.StopSpin();
            // Reads the setting again so the selection and the text box reflect what was just
            // stored.
            DBSelectedPreview();
            txtScreen.Text = _app.Settings.GetSettingValue("SelectedScreen");
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ScreenViewModel viewModel = (ScreenViewModel)listScreen.SelectedValue;

            if (viewModel != null)
            {
                ScreenPreview window = new ScreenPreview(viewModel.ImageLocation);//preview screen image
                window.ShowDialog();
            }
            // Runs even when nothing was selected; CurrentSelectedPreview then returns at once.
            CurrentSelectedPreview();
        }

        private void OnPreviewButtonClick(object sender, RoutedEventArgs e)
        {
            ScreenViewModel viewModel = (ScreenViewModel)listScreen.SelectedValue;

            if (viewModel != null)
            {
                ScreenPreview window = new ScreenPreview(viewModel.ImageLocation);//preview screen image
                window.ShowDialog();
            }
            else
                notifier.ShowWarning("Niste selektovali šablon!");

            CurrentSelectedPreview();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            ToolbarSetup();
            LoadScreensImages();
            DBSelectedPreview();
            txtScreen.Text = _app.Settings.GetSettingValue("SelectedScreen");
        }
    }
}
