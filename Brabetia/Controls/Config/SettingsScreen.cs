/*
 * SettingsScreen is the base for settings screens shown in a blade: a toolbar docked above a
 * scrolling stack of labelled fields. On Loaded it finds its blade by id and asks the subclass for
 * a view model. It adds a text box bound to each string property of that view model, then lets the
 * subclass add its own fields and toolbar buttons, and finally renders the toolbar from the
 * blade's command list. The default Save writes the view model's properties into settings, keyed
 * by property name. Api, ApiReceiver and PodesavanjaDokumenata only supply a view model.
 */
using Brabetia.UI.Core;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Ekran podesavanja: polja view modela (kljuc podesavanja = ime svojstva) i dugme Sačuvaj
    /// </summary>
    public abstract class SettingsScreen : BaseUserControl
    {
        protected readonly Toolbar ToolbarCommands = new Toolbar();
        protected readonly StackPanel Fields = new StackPanel { Margin = new Thickness(10) };
        /// <summary>
        /// _currentBlade is set in OnLoaded, and AddToolbarButton uses it, so buttons can only be
        /// added from ToolbarSetup onward.
        /// </summary>
        protected Blade _currentBlade;
        protected object _viewModel;
        readonly string _bladeId;

        protected SettingsScreen(BladeEnums.SettingsName bladeName)
        {
            // The enum name serves as the blade id; OnLoaded and Toolbar.CreateButtons both look
            // the blade up by it.
            _bladeId = bladeName.ToString();
            var panel = new DockPanel();
            DockPanel.SetDock(ToolbarCommands, Dock.Top);
            panel.Children.Add(ToolbarCommands);
            panel.Children.Add(new ScrollViewer { Content = Fields, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = panel;
            Loaded += OnLoaded;
        }

        protected virtual object LoadViewModel() => null;

        protected virtual void LoadFields()
        {
        }

        protected virtual void ToolbarSetup()
        {
            AddToolbarButton("Save", "Sačuvaj", ResourcesUI.SaveIcon, OnSaveButtonClick);
        }

        protected virtual void Save()
        {
            // Every public property is written, including non-string ones via ToString, even
            // though only string properties got fields. Null values are skipped and leave the
            // stored setting unchanged.
            foreach (var property in _viewModel.GetType().GetProperties())
            {
                var val = property.GetValue(_viewModel, null);
                if (val != null)
                {
                    _app.Settings.UpdateSettingsValue(property.Name, val.ToString());
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _currentBlade = CurrentBlade(_bladeId);
            _viewModel = LoadViewModel();
            if (_viewModel != null)
            {
                // Only string properties get a field, labelled with the property name.
                // TextBox.Text binds two-way by default, so edits flow back into the view model
                // that Save reads.
                foreach (var property in _viewModel.GetType().GetProperties().Where(a => a.PropertyType == typeof(string)))
                {
                    AddField(property.Name, null).SetBinding(TextBox.TextProperty, new Binding(property.Name));
                }
                // The bindings carry no source of their own, so they resolve against this
                // DataContext shared by the field panel.
                Fields.DataContext = _viewModel;
            }
            LoadFields();
            // The blade's command list is emptied so that, when CreateButtons renders it, it holds
            // only the buttons added by ToolbarSetup.
            _currentBlade.ToolbarCommands.Clear();
            ToolbarSetup();
            // Buttons are first added to the blade's list and then rendered here from it, looked
            // up by the same id.
            ToolbarCommands.CreateButtons(_bladeId);
        }

        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            Save();
            // The toast is shown only if Save returns; an exception from Save leaves the handler
            // before it.
            notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
        }

        protected void AddToolbarButton(string name, string title, ImageSource icon, RoutedEventHandler click)
        {
            var button = new ToolbarButton { Name = name, Title = title, Icon = icon };
            button.Click += click;
            _currentBlade.ToolbarCommands.Add(button);
        }

        protected TextBox AddField(string title, string text)
        {
            Fields.Children.Add(new TextBlock { Text = title, Margin = new Thickness(0, 6, 0, 2) });
            // The box is returned so callers can keep it, make it read-only or bind it.
            var textBox = new BaseTextBox { Text = text };
            Fields.Children.Add(textBox);
            return textBox;
        }

        protected Button AddButton(string title, RoutedEventHandler click)
        {
            var button = new Button { Content = title, Margin = new Thickness(0, 6, 0, 0), HorizontalAlignment = HorizontalAlignment.Left, Padding = new Thickness(8, 2, 8, 2) };
            button.Click += click;
            Fields.Children.Add(button);
            return button;
        }
    }

    /// <summary>
    /// SEF host: ClientId, ApiKeySecret, Scopes
    /// </summary>
    public class Api : SettingsScreen
    {
        public Api() : base(BladeEnums.SettingsName.API)
        {
        }

        /// <summary>
        /// The API details' string properties become the fields and are stored by the default Save.
        /// </summary>
        protected override object LoadViewModel() => _app.Settings.GetApiDetails();
    }

    /// <summary>
    /// DF prijemnik: ClientId_R, ClientSecret_R, Scopes_R
    /// </summary>
    public class ApiReceiver : SettingsScreen
    {
        public ApiReceiver() : base(BladeEnums.SettingsName.ApiReceiver)
        {
        }

        protected override object LoadViewModel() => _app.Settings.GetApiReceiverDetails();
    }

    /// <summary>
    /// Brojac, prefiks, sufiks, valuta, uslovi placanja, marketinski tekst i nacin brojanja racuna (BrojRacunaNacin "true": brojac po godini)
    /// </summary>
    public class PodesavanjaDokumenata : SettingsScreen
    {
        public PodesavanjaDokumenata() : base(BladeEnums.SettingsName.FirmData)
        {
        }

        /// <summary>
        /// This screen uses the FirmData blade id.
        /// </summary>
        protected override object LoadViewModel() => _app.Settings.GetPodesavanjaDokumenataDetails();
    }
}
