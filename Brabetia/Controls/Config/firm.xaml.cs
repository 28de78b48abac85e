/*
 * Edits the company details kept in application settings. On load the form is bound to the stored
 * details, and a non-null PIB marks an existing record; the toolbar then offers Save, otherwise
 * only a lookup button that fetches a company by PIB or registration number through _app.Partner
 * and fills the form. After a lookup the toolbar is rebuilt to show Save. Saving checks every
 * required box, then writes each non-null view-model property to settings under the property's
 * name, updating keys for an existing record and adding them otherwise. Text-box handlers mark
 * empty boxes red and filter typed characters.
 */
using Brabetia.Business.Core.ViewModel;
using Brabetia.UI.Core;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Interaction logic for Firm.xaml
    /// </summary>
    public partial class Firm : BaseUserControl
    {
        /// <summary>
        /// Resolved in InitBlade; its ToolbarCommands list is cleared and refilled by each
        /// ToolbarSetup call.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Non-null means a record exists, either loaded with a PIB or produced by a lookup; it
        /// decides which toolbar button is shown and whether Save updates or adds settings.
        /// </summary>
        private FirmViewModel _currentEntity;

        public Firm()
        {
            InitializeComponent();
        }

        private bool ValidateSearchInputs()
        {
            bool isOK = true;
            // A search needs just one of the two numbers: with PIB "101" and an empty registration
            // number this returns true, and only when both are blank are both boxes marked red.
            if (string.IsNullOrWhiteSpace(txtPIB.Text) && string.IsNullOrWhiteSpace(txtMatNumber.Text))
            {
                if (string.IsNullOrWhiteSpace(txtPIB.Text))
                {
                    txtPIB.BorderBrush = Brushes.Red;
                    isOK = false;
                }
                if (string.IsNullOrWhiteSpace(txtMatNumber.Text))
                {
                    txtMatNumber.BorderBrush = Brushes.Red;
                    isOK = false;
                }
            }
            return isOK;
        }

        /// <summary>
        /// Checks all nine required boxes instead of stopping at the first, so every empty one is
        /// marked red together.
        /// </summary>
        private bool CheckTXT()
        {
            bool isOk = true;

            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                txtName.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtAddress1.Text))
            {
                txtAddress1.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtZip.Text))
            {
                txtZip.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtEMail.Text))
            {
                txtEMail.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtPIB.Text))
            {
                txtPIB.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtMatNumber.Text))
            {
                txtMatNumber.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtAutorLastname.Text))
            {
                txtAutorLastname.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtAutorName.Text))
            {
                txtAutorName.BorderBrush = Brushes.Red;
                isOk = false;
            }

            if (string.IsNullOrWhiteSpace(txtRacun.Text))
            {
                txtRacun.BorderBrush = Brushes.Red;
                isOk = false;
            }

            return isOk;
        }

        private void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.SettingsName.Firm.ToString());
            this.ToolbarSetup();
        }

        private void ToolbarSetup()
        {
            // Both the drawn buttons and the blade's command list are cleared so rebuilding after
            // a lookup does not stack a second button.
            ToolbarCommands.tbBtnGrid.Children.Clear();
            _currentBlade.ToolbarCommands.Clear();

            // Exactly one button is offered: Save for an existing record, the lookup otherwise.
            if (_currentEntity != null)
            {
                var btnSave = new ToolbarButton { Name = "Save", Title = "Sačuvaj", Icon = ResourcesUI.SaveIcon };
                btnSave.Click += this.OnSaveButtonClick;
                _currentBlade.ToolbarCommands.Add(btnSave);
            }
            else
            {
                var btnGetCompany = new ToolbarButton { Name = "GetCompany", Title = "Pronađi", Icon = ResourcesUI.CloudDownload };
                btnGetCompany.Click += this.OnDohvatiFirmuClick;
                _currentBlade.ToolbarCommands.Add(btnGetCompany);
            }

            ToolbarCommands.CreateButtons(BladeEnums.SettingsName.Firm.ToString());
        }


        private void OnDohvatiFirmuClick(object sender, RoutedEventArgs e)
        {
            if (ValidateSearchInputs())
            {
                ToolbarCommands.StartSpin();
                Mouse.OverrideCursor = Cursors.Wait;

                // Both texts are passed as typed, one of them possibly empty; a null result is
                // handled as no company found.
                var data = _app.Partner.DohvatiKompanijuSaNbs(txtPIB.Text, txtMatNumber.Text);
                if (data != null)
                {
                    // The name uses KratkiNaziv when it is non-empty and falls back to Naziv.
                    _currentEntity = new FirmViewModel
                    {
                        Name = string.IsNullOrEmpty(data.KratkiNaziv) ? data.Naziv : data.KratkiNaziv,
                        PIB = data.Pib,
                        MatNumber = data.MaticniBroj,
                        Address1 = data.Adresa1,
                        Zip = data.Ptt,
                        Place = data.Mesto
                    };
                    gridFirm.DataContext = _currentEntity;
                }
                else
                {
                    notifier.ShowWarning("Nije pronađena firma po traženom parametru! " + Environment.NewLine +
                                         "Potrebno je ručno uneti firmu!");

                    // DataContext is not replaced here, so the form keeps what it shows for manual
                    // entry, while the non-null entity makes the rebuilt toolbar show Save.
                    _currentEntity = new FirmViewModel();
                }

                ToolbarCommands.StopSpin();
                // Rebuilt now that _currentEntity is set, swapping the lookup button for Save.
                this.ToolbarSetup();
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            if (CheckTXT())
            {
                if (_currentEntity != null)
                {
                    FirmViewModel viewModel = new FirmViewModel();
                    // Reads the grid's DataContext, so the values saved are the ones bound in the
                    // form, not necessarily _currentEntity.
                    viewModel = (FirmViewModel)gridFirm.DataContext;

                    // Every public property becomes a settings key named after it, e.g. PIB "101"
                    // is stored under key "PIB" as "101"; null properties are skipped and their
                    // settings left unchanged.
                    foreach (var property in viewModel.GetType().GetProperties())
                    {
                        var val = property.GetValue(viewModel, null);
                        if (val != null)
                        {
                            _app.Settings.UpdateSettingsValue(property.Name, val.ToString());
                        }
                    }

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }
                else
                {
                    FirmViewModel viewModel = new FirmViewModel();
                    viewModel = (FirmViewModel)gridFirm.DataContext;

                    foreach (var property in viewModel.GetType().GetProperties())
                    {
                        var val = property.GetValue(viewModel, null);
                        if (val != null)
                        {
                            // With no existing record each value is added as a new key instead of
                            // updated.
                            _app.Settings.AddToSettings(property.Name, val.ToString());
                        }
                    }

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }
            }
            else
            {
                notifier.ShowWarning("Morate popuniti obavezna polja!");
            }

            ToolbarCommands.StopSpin();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            FirmViewModel viewModel = new FirmViewModel();
            viewModel = _app.Settings.GetFirmDetails();
            gridFirm.DataContext = viewModel;

            // A non-null PIB is taken to mean details were saved before, so Save will update
            // rather than add.
            if (viewModel.PIB != null)
            {
                _currentEntity = viewModel;
            }

            // Runs after _currentEntity is set so ToolbarSetup picks the right button.
            InitBlade();
        }

        /// <summary>
        /// Shared by the text boxes: once text is present ClearValue restores the style's default
        /// border instead of the red marking.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ClearValue(BorderBrushProperty);
            }
            else
            {
                textBox.BorderBrush = Brushes.Red;
            }
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled blocks the input, so typed text containing any non-digit is
            // rejected; "5" passes, "a" does not.
            Regex regex = new Regex("[^0-9]");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void AccountNumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Besides digits, '-' and '+' are also let through.
            Regex regex = new Regex("[^0-9-+]");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
