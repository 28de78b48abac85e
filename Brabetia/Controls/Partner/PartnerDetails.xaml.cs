/*
 * Code-behind for a partner form that creates a new partner or edits an existing one, and opens
 * invoice or pre-invoice blades for it. OnLoaded calls InitBlade, which stores the host blade and
 * builds the toolbar; only then can CurrentEntity resolve the partner. When a partner is found, it
 * is bound to gridPartner; otherwise an empty view model is bound and a partner code is suggested.
 * The toolbar buttons send control to save, to a company lookup that fills the form from a service
 * response, and to new invoice blades. All of these read the form fields directly and validate
 * them first.
 */
using Brabetia.Business.Core.Extension;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Partner
{
    /// <summary>
    /// Interaction logic for PartnerDetails.xaml
    /// </summary>
    public partial class PartnerDetails : BaseUserControl
    {
        /// <summary>
        /// Blade hosting this control, set in InitBlade. CurrentEntity, GetCards and every toolbar
        /// handler dereference it, so it must be assigned before any of them run.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Cached partner behind CurrentEntity. It stays null for a new partner, and the save path
        /// uses that null to choose insert over update.
        /// </summary>
        private PartnerViewModel _currentEntity;

        public PartnerDetails()
        {
            InitializeComponent();
        }
        public PartnerViewModel CurrentEntity
        {
            // Resolves lazily and caches only a non-null result, so while no partner is found
            // every read repeats the lookup. The HelpEntity comparison lowercases both sides, so
            // it ignores case, and a null HelpEntity never matches. For an invoice import, the
            // blade's own entity is used as-is. Otherwise a partner is loaded from the service by
            // the PIB of the Sifarnici blade's entity. That happens only when the current blade
            // carries a PartnerViewModel.
            get
            {
                if (_currentEntity == null)
                {
                    var parent = CurrentBlade(BladeEnums.BladeNames.Sifarnici.ToString()).Entity as PartnerViewModel;
                    var partnerDetails = _currentBlade.Entity as PartnerViewModel;

                    if(_currentBlade.HelpEntity?.ToString().ToLower() == BladeEnums.InvoiceName.InvoiceImport.ToString().ToLower())
                    {
                        _currentEntity = partnerDetails;
                    }
                    else
                    {
                        if (partnerDetails != null)
                        {
                            _currentEntity = _app.Partner.GetPartnerByPib(parent.PIB);
                        }
                    }
                }

                return _currentEntity;
            }
        }
        /// <summary>
        /// Checks every required field instead of stopping at the first failure, so all empty
        /// fields turn red in one pass. Only the length rule gives its own warning; callers show
        /// the general message. A matični broj of "1234567" (7 characters) fails with the warning,
        /// and "12345678" passes.
        /// </summary>
        private bool CanSave()
        {
            bool canSave = true;

            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                txtName.BorderBrush = Brushes.Red;
                canSave = false;
            }

            if (string.IsNullOrWhiteSpace(txtAddress1.Text))
            {
                txtAddress1.BorderBrush = Brushes.Red;
                canSave = false;
            }

            if (string.IsNullOrWhiteSpace(txtZip.Text))
            {
                txtZip.BorderBrush = Brushes.Red;
                canSave = false;
            }
            if (string.IsNullOrWhiteSpace(txtPIB.Text))
            {
                txtPIB.BorderBrush = Brushes.Red;
                canSave = false;
            }

            if (string.IsNullOrWhiteSpace(txtSifraPartnera.Text))
            {
                txtSifraPartnera.BorderBrush = Brushes.Red;
                canSave = false;
            }

            if (string.IsNullOrWhiteSpace(txtMatNumber.Text))
            {
                txtMatNumber.BorderBrush = Brushes.Red;
                canSave = false;
            }
            else if(txtMatNumber.Text.Length != 8)
            {
                txtMatNumber.BorderBrush = Brushes.Red;
                canSave = false;
                notifier.ShowWarning("Polje Matični broj mora biti dužine tačn 8 karaketra!");
            }

            return canSave;
        }
        /// <summary>
        /// Needs a non-null CurrentEntity, because the cards are loaded by its Id and then handed,
        /// with the blade, to BalancePanel for the balance.
        /// </summary>
        public void GetCards()
        {
           var cards = new System.Collections.Generic.List<CardViewModel>();
           cards = _app.Card.GetCardsByPartnerId(CurrentEntity.Id);

            this.BalancePanel.CalculateBalance(cards, _currentBlade);
        }

        /// <summary>
        /// The blade must be stored before CurrentEntity is read, since the getter dereferences
        /// _currentBlade. A new partner has no cards, so the balance panel is disabled instead of
        /// loaded.
        /// </summary>
        private void InitBlade()
        {
            _currentBlade = CurrentBlade(BladeEnums.BladeNames.Sifarnici.ToString());

            if (CurrentEntity != null)
            {
                GetCards();
            }
            else
            {
                this.BalancePanel.IsEnabled = false;
            }

            ToolbarSetup();

        }
        /// <summary>
        /// Clears both the rendered buttons and the blade's command list, so repeated calls, such
        /// as after a company lookup, do not duplicate buttons.
        /// </summary>
        private void ToolbarSetup()
        {
            ToolbarCommands.tbBtnGrid.Children.Clear();
            _currentBlade.ToolbarCommands.Clear();


            // The lookup button exists only for a blade without an entity, that is, a new partner.
            if (_currentBlade.Entity == null)
            {
                var btnGetCompany = new ToolbarButton()
                {
                    Name = "GetCompany",
                    Title = "Pronađi",
                    Icon = ResourcesUI.CloudDownload

                };


                btnGetCompany.Click += OnDohvatiFirmuClick;

                _currentBlade.ToolbarCommands.Add(btnGetCompany);

                // After a successful lookup the matični broj is filled, so the rebuilt toolbar
                // shows the lookup button disabled.
                if (!string.IsNullOrEmpty(txtMatNumber.Text))
                {
                    btnGetCompany.IsEnabled = false;
                }
            }


            var save = new ToolbarButton()
            {
                Name = "Save",
                Title = "Sačuvaj",
                Icon = ResourcesUI.SaveIcon

            };


            save.Click += this.OnSaveButtonClick;

            _currentBlade.ToolbarCommands.Add(save);


            var invoice = new ToolbarButton()
            {
                Name = "Invoice",
                Title = "Novi račun",
                Icon = ResourcesUI.InvoiceIcon
            };

            var preInvoice = new ToolbarButton()
            {
                Name = "PreInvoice",
                Title = "Novi predračun",
                Icon = ResourcesUI.PreInvoiceIcon
            };


            // Invoices need a saved partner. They are also blocked for the temporary-import mode,
            // and OnSaveButtonClick re-enables them after an insert.
            if (_currentBlade.Entity == null || _currentBlade.HelpEntity?.ToString().ToLower() == BladeEnums.InvoiceName.InvoiceImportTemp.ToString().ToLower())
            {
                invoice.IsEnabled = false;
                preInvoice.IsEnabled = false;
            }

            invoice.Click += this.OnInvoiceButtonClick;
            preInvoice.Click += this.OnPreInvoiceButtonClick;

            _currentBlade.ToolbarCommands.Add(invoice);
            _currentBlade.ToolbarCommands.Add(preInvoice);



            // Runs after all commands are registered. The resulting buttons keep the command
            // names, which OnSaveButtonClick uses to find Invoice and PreInvoice.
            ToolbarCommands.CreateButtons(BladeEnums.BladeNames.Sifarnici.ToString());

        }

        /// <summary>
        /// Assumes the handler is attached only to TextBoxes. ClearValue removes the local red
        /// brush so the style's border comes back, rather than setting a fixed colour.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ClearValue(TextBox.BorderBrushProperty);
            }
            else
            {
                textBox.BorderBrush = Brushes.Red;
            }
        }
        /// <summary>
        /// The lookup needs at least one of PIB or matični broj. When both are blank, the PIB field
        /// is highlighted and false is returned.
        /// </summary>
        private bool ValidateSearchInputs()
        {
            bool valid = true;


            if (string.IsNullOrWhiteSpace(this.txtPIB.Text) && string.IsNullOrWhiteSpace(this.txtMatNumber.Text))
            {
                if (string.IsNullOrWhiteSpace(txtPIB.Text))
                {
                    txtPIB.BorderBrush = Brushes.Red;
                    valid = false;
                }
                else if (string.IsNullOrWhiteSpace(txtMatNumber.Text))
                {
                    txtMatNumber.BorderBrush = Brushes.Red;
                    valid = false;
                }
            }

            return valid;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.InitBlade();

            // The code and the checkboxes are set by hand, and OnSaveButtonClick reads them back
            // the same way.
            if (CurrentEntity != null)
            {
                gridPartner.DataContext = CurrentEntity;
                this.txtSifraPartnera.Text = CurrentEntity.SifraPartnera;
                this.cbKupac.IsChecked = CurrentEntity.Kupac;
                this.cbDobavljac.IsChecked = CurrentEntity.Dobavljac;
                this.cbBudzetskiKorisnik.IsChecked = CurrentEntity.BudzetskiKorisnik;
                this.cbPosaljiuCrf.IsChecked = CurrentEntity.SaljeSeUCRF;
            }
            else
            {
                var partner = new PartnerViewModel();
                // A PartnerViewModel passed as HelpEntity only seeds the PIB of the new partner.
                var helpEntity = _currentBlade.HelpEntity as PartnerViewModel;

                if (helpEntity != null)
                {

                    partner.PIB = helpEntity.PIB;


                }

                gridPartner.DataContext = partner;
                // Suggests a code from the "PartnerJson" settings number padded to four digits,
                // e.g. 27 gives "0027".
                this.txtSifraPartnera.Text = _app.Settings.GetSettingsNumber("PartnerJson").ToString("D4");
            }

        }

        /// <summary>
        /// The spinner runs for the whole handler, and every branch reaches StopSpin at the end.
        /// </summary>
        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            if (CanSave())
            {
                PartnerViewModel partner = new PartnerViewModel();

                // Uses the view model bound to the grid, so the loaded partner or the new blank
                // one is changed in place and then overwritten from the text boxes.
                partner = (PartnerViewModel)gridPartner.DataContext;
                partner.Name = this.txtName.Text;
                partner.PIB = this.txtPIB.Text;
                partner.MatNumber = this.txtMatNumber.Text;
                partner.Address1 = this.txtAddress1.Text;
                partner.Address2 = this.txtAddress2.Text;
                partner.Address3 = this.txtAddress3.Text;
                partner.Zip = this.txtZip.Text;
                partner.Place = this.txtPlace.Text;
                partner.State = this.txtState.Text;
                partner.EMail = this.txtEMail.Text;
                partner.Napomena = this.txtNapomena.Text;

                // An existing partner is updated without checking PIB or code uniqueness. The
                // parent list is refreshed only if the parent blade hosts a PartnerList.
                if (CurrentEntity != null)
                {
                    partner.SifraPartnera = this.txtSifraPartnera.Text;
                    partner.Kupac = this.cbKupac.IsChecked.Value;
                    partner.Dobavljac = this.cbDobavljac.IsChecked.Value;
                    partner.JBKJS = this.txtJBKJS.Text;
                    partner.BudzetskiKorisnik = this.cbBudzetskiKorisnik.IsChecked.Value;
                    partner.SaljeSeUCRF = this.cbPosaljiuCrf.IsChecked.Value;

                    _app.Partner.UpdatePartner(partner);


                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                    (_currentBlade.ParentBlade.Content as PartnerList)?.OnRefreshButtonClick(this, null);

                }
                else
                {
                    // A new partner must have a unique PIB first and then a unique code, and each
                    // failure gives its own warning.
                    if (!_app.Partner.CheckPibExist(partner.PIB))
                    {
                        if (!_app.Partner.CheckPartnerNumberExist(this.txtSifraPartnera.Text))
                        {
                            partner.SifraPartnera = this.txtSifraPartnera.Text;
                            partner.Kupac = this.cbKupac.IsChecked.Value;
                            partner.Dobavljac = this.cbDobavljac.IsChecked.Value;
                            partner.JBKJS = this.txtJBKJS.Text;
                            partner.BudzetskiKorisnik = this.cbBudzetskiKorisnik.IsChecked.Value;
                            partner.SaljeSeUCRF = this.cbPosaljiuCrf.IsChecked.Value;

                            _app.Partner.AddToPartnerTable(partner);
                            // Stores the same settings number that OnLoaded formats as the
                            // suggested code.
                            _app.Settings.SaveSettingsNumber("PartnerJson");


                            notifier.ShowSuccess("Uspešno ste dodali partnera!");

                            var parent = _currentBlade.ParentBlade.Content as PartnerList;

                            if (parent != null)
                            {
                                parent.OnRefreshButtonClick(this, null);
                            }

                             // With the blade's Entity set, the still-null CurrentEntity can
                             // resolve the partner by PIB when GetCards reads it below.
                             _currentBlade.Entity = partner;



                            // Enables the existing rendered buttons directly instead of rebuilding
                            // the toolbar.
                            ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "Invoice").IsEnabled = true;
                            ToolbarCommands.tbBtnGrid.Children.OfType<Button>().FirstOrDefault(a => a.Name == "PreInvoice").IsEnabled = true;
                            this.BalancePanel.IsEnabled = true;
                            GetCards();


                            // When the form was opened from PreuzeteFakture, the pinned window for
                            // this blade is removed once the partner is added.
                            if (_currentBlade.ParentBlade.Id == BladeEnums.InvoiceName.PreuzeteFakture.ToString())
                            {
                                _manager.RemovePinnedWindow(_currentBlade);
                            }

                        }
                        else
                        {
                            notifier.ShowWarning("Već postoji partner sa unetom šifrom!");
                        }


                    }
                    else
                    {
                        notifier.ShowWarning("Već postoji partner sa unetim PIB-om.");
                    }

                }

            }
            else
            {
                notifier.ShowWarning("Morate popuniti obavezna polja!");
            }


            ToolbarCommands.StopSpin();
        }
        private void OnInvoiceButtonClick(object sender, RoutedEventArgs e)
        {
            // CanSave only guards here by checking the form. Nothing is saved before the invoice
            // blade opens.
            if (CanSave())
            {
                var blade = new Blade()
                {
                    Id = BladeEnums.InvoiceName.Invoice.ToString(),
                    Header = "Novi račun za:" + Environment.NewLine
                                                + " " + CurrentEntity.Name.ToFitHeader(),
                    MinWidth = 389

                };



                // The invoice type is set on the new blade and also on the parent blade, together
                // with the partner, before the blade is shown.
                blade.HelpEntity = Business.Core.Enums.InvoiceType_F.Racun.ToString();

                var invoice = new Controls.Racun.Invoice();

                _currentBlade.ParentBlade.Entity = CurrentEntity;

                _currentBlade.ParentBlade.HelpEntity = Business.Core.Enums.InvoiceType_F.Racun.ToString();

                blade.Content = invoice;

                Blades.ShowBlade(blade, _currentBlade.ParentBlade, true);

                // Removes this blade's pinned window after the invoice blade is shown under the
                // parent.
                _manager.RemovePinnedWindow(_currentBlade);
            }
           
        }
        private void OnPreInvoiceButtonClick(object sender, RoutedEventArgs e)
        {

            if (CanSave())
            {
                // Same flow as OnInvoiceButtonClick, with the same blade Id. Only the header and
                // the Preracun type differ.
                var blade = new Blade()
                {
                    Id = BladeEnums.InvoiceName.Invoice.ToString(),
                    Header = "Novi predračun za: " + Environment.NewLine
                                                + " " + CurrentEntity.Name.ToFitHeader(),
                    MinWidth = 389

                };



                blade.HelpEntity = Business.Core.Enums.InvoiceType_F.Preracun.ToString();

                var invoice = new Controls.Racun.Invoice();

                _currentBlade.ParentBlade.Entity = CurrentEntity;

                _currentBlade.ParentBlade.HelpEntity = Business.Core.Enums.InvoiceType_F.Preracun.ToString();

                blade.Content = invoice;

                Blades.ShowBlade(blade, _currentBlade.ParentBlade, true);

                _manager.RemovePinnedWindow(_currentBlade);
            }
        }

        private void OnDohvatiFirmuClick(object sender, RoutedEventArgs e)
        {
            if (ValidateSearchInputs())
            {
                ToolbarCommands.StartSpin();

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Looks the company up by PIB and matični broj, and a null response means no
                // match. The short name is preferred, and the full name is used when it is empty.
                var response = _app.Partner.DohvatiKompanijuSaNbs(txtPIB.Text, txtMatNumber.Text);

                if(response != null)
                {
                    this.txtName.Text = string.IsNullOrEmpty(response.KratkiNaziv)? response.Naziv : response.KratkiNaziv;
                    this.txtPIB.Text = response.Pib;
                    this.txtMatNumber.Text = response.MaticniBroj;
                    this.txtAddress1.Text = response.Adresa1;
                    this.txtZip.Text = response.Ptt;
                    this.txtPlace.Text = response.Mesto;

                    _currentEntity = new PartnerViewModel();

                    // Rebuilds the toolbar so the lookup button is disabled now that the matični
                    // broj is filled. _currentEntity is reset to null afterwards so a later save
                    // still takes the insert path.
                    ToolbarSetup();

                    _currentEntity = null;
                }
                else
                {
                    notifier.ShowWarning("Ne postoji firma sa navedenim PIB-om!");
                }


                // The spinner and wait cursor are restored in both outcomes, but only within the
                // validated branch.
                ToolbarCommands.StopSpin();

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }
           
        }

        /// <summary>
        /// Setting Handled to true discards the typed text, so any character other than a digit is
        /// rejected.
        /// </summary>
        private void NumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]");
            e.Handled = regex.IsMatch(e.Text);

        }
        /// <summary>
        /// Like NumberValidationTextBox, but hyphen and plus are also allowed for account numbers.
        /// </summary>
        private void AccountNumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9-+]");
            e.Handled = regex.IsMatch(e.Text);

        }
    }
}
