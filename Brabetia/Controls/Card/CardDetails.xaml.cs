/*
 * Provides the form that adds one entry to a partner's card. The partner comes from the blade's
 * Entity, the proposed document number from the CardJson counter, and debt and demand from two
 * numeric text boxes. OnLoaded must run first: InitBlade sets _currentBlade, which every later
 * handler reads, then fills the document type dropdown and adds the save button. Saving validates
 * the inputs, computes the new running balance from the partner's previous one, stores the card,
 * advances the counter, refreshes a parent CardList and closes the blade. A small inline panel
 * lets the user add a new document type and select it.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using static Brabetia.UI.Core.BladeEnums;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Card
{
    public partial class CardDetails
    {
        /// <summary>
        /// Set in InitBlade during OnLoaded and null before that, so every handler that reads it
        /// assumes the control has already loaded.
        /// </summary>
        private Blade _currentBlade;
        public CardDetails()
        {
            InitializeComponent();
        }

        public void InitBlade()
        {
            // ToolbarSetup adds commands to this blade, so the lookup must come before it.
            _currentBlade = CurrentBlade(CardName.CardDetails.ToString());
            FillDropdown();
            ToolbarSetup();
        }

        private void ToolbarSetup()
        {
            var saveButton = new ToolbarButton { Name = "Save", Title = "Sačuvaj", Icon = ResourcesUI.SaveIcon };
            saveButton.Click += Save_Click;
            _currentBlade.ToolbarCommands.Add(saveButton);
            // Buttons are created only after every command has been added to the blade's list.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void FillDropdown()
        {
            // Clearing first stops repeated calls, such as the one after a new document type is
            // added, from duplicating items.
            cmbDocumentType.Items.Clear();
            var list = _app.DocumentType.GetAll();
            foreach (var x in list)
            {
                // Each item is an anonymous object whose Text is later read through dynamic, and
                // whose Value holds the type's Id as a string.
                cmbDocumentType.Items.Add(new { Text = x.Value, Value = x.Id.ToString() });
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            spDocumentType.Visibility = Visibility.Hidden;
            // Proposes the current CardJson counter as the document number; Save_Click advances
            // the counter only after a card is stored.
            txtDocumentNumber.Text = _app.Settings.GetNumberJson("CardJson");
            dpCreateDate.SelectedDate = DateTime.Now;
            txtDebt.Text = "0";
            txtDemand.Text = "0";
            txtReference.Visibility = Visibility.Hidden;
            lblReference.Visibility = Visibility.Hidden;

            if (_currentBlade.HelpEntity != null)
            {
                // The helper entity is compared by its string form, so preselection happens only
                // when it renders as the Odobrenje name.
                if (_currentBlade.HelpEntity.ToString() == DocumentType.Odobrenje.ToString())
                {
                    cmbDocumentType.SelectedValue = DocumentType.Odobrenje;
                }
            }
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {

        }

        private bool CheckNumbers()
        {
            bool check = false;
            // Empty fields fail validation at once; otherwise both must parse as decimals under
            // the current culture, and a parse failure is logged and yields false instead of
            // throwing.
            if (!string.IsNullOrEmpty(txtDebt.Text) && !string.IsNullOrEmpty(txtDemand.Text))
            {
                try
                {
                    decimal.Parse(txtDebt.Text);
                    decimal.Parse(txtDemand.Text);
                    check = true;
                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
            }
            return check;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();
            try
            {
                if (cmbDocumentType.SelectedItem == null)
                {
                    notifier.ShowError("Niste izabrali tip dokumenta!");
                }
                else if (CheckNumbers())
                {
                    // If the Entity is not a PartnerViewModel, partner is null and reading its Id
                    // throws, as does an unset date below; the catch then shows the generic save
                    // error.
                    var partner = _currentBlade.Entity as PartnerViewModel;
                    var card = new CardViewModel
                    {
                        Id = _app.Card.GenerateCardId().ToString(),
                        PartnerId = partner.Id,
                        Debt = decimal.Parse(txtDebt.Text),
                        Demand = decimal.Parse(txtDemand.Text),
                        DocumentNumber = txtDocumentNumber.Text,
                        DocumentType = ((dynamic)cmbDocumentType.SelectedItem).Text,
                        DocumentDate = dpCreateDate.SelectedDate.Value,
                        Reference = txtReference.Text,
                        CreateDate = DateTime.Now
                    };
                    // The new balance continues the partner's running total: previous balance plus
                    // demand minus debt, e.g. 100 + 50 - 20 = 130.
                    var lastBalance = _app.Card.GetSalod(card.PartnerId);
                    card.Balance = lastBalance + card.Demand - card.Debt;
                    _app.Card.AddToCardTable(card);
                    // Runs only after the card has been stored, so an exception in the insert
                    // leaves the counter unchanged.
                    _app.Settings.SaveNumberJson("CardJson");

                    // The refresh happens only when the parent blade shows a CardList; other
                    // parents are left as they are.
                    if (_currentBlade.ParentBlade.Content is CardList list)
                    {
                        list.OnRefreshButtonClick(this, null);
                    }

                    notifier.ShowSuccess("Uspešno ste sačuvali!");
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    notifier.ShowError("Greška prilikom unosa brojeva!");

                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                notifier.ShowError("Greška prilikom čuvanja!");
            }
            // Reached on every path, since the catch above handles all exceptions.
            ToolbarCommands.StopSpin();
        }
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // A typed chunk is rejected by marking the event handled when it contains any
            // character other than a digit, dot or comma; e.g. "5" passes and "a" is blocked.
            Regex regex = new Regex("[^0-9.,]"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        private void CmbDocumentType_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbDocumentType.SelectedItem != null)
            {
                // Only the Dokument type shows the reference field; any other selection hides it
                // again.
                if ((string)((dynamic)cmbDocumentType.SelectedItem).Text == DocumentType.Dokument.ToString())
                {
                    txtReference.Visibility = Visibility.Visible;
                    lblReference.Visibility = Visibility.Visible;
                }
                else
                {
                    txtReference.Visibility = Visibility.Hidden;
                    lblReference.Visibility = Visibility.Hidden;
                }
            }
        }

        private void BtnAddDocumentType_OnClick(object sender, RoutedEventArgs e)
        {
            spDocumentType.Visibility = Visibility.Visible;
        }

        private void BtnConfirmDocument_OnClick(object sender, RoutedEventArgs e)
        {
            var value = txtDocumentTypeName.Text;
            var documentType = new DocumentTypeViewModel();
            // For a blank name nothing is stored and Id stays null, so the dropdown is refilled
            // with no selection set.
            if (!string.IsNullOrWhiteSpace(value))
            {
                // The new type's Id is the current DocumentTypeJson counter, which is saved after
                // the row is added.
                documentType.Id = _app.Settings.GetSettingsNumber("DocumentTypeJson").ToString();
                documentType.Value = value;
                _app.DocumentType.AddToDocumentTypeTable(documentType);
                _app.Settings.SaveSettingsNumber("DocumentTypeJson");
            }
            FillDropdown();
            cmbDocumentType.SelectedValue = documentType.Id?.ToString();
            txtDocumentTypeName.Text = "";
            spDocumentType.Visibility = Visibility.Hidden;
        }

        private void spDocumentType_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any mouse press on the panel hides it without saving a type.
            spDocumentType.Visibility = Visibility.Hidden;
        }
    }
}
