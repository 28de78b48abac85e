/*
 * Provides a confirmation blade that sends one invoice action to the SEF service: cancelling or
 * reversing (storno) a sales invoice, or approving or declining a purchase invoice. The requested
 * action, target invoice, messages and optional callback come from the ConfirmDialogViewModel on
 * the blade's Entity, and every action requires a comment typed into txtKomentar. The SEF client
 * is built on first use from the SefHost app setting and the stored API details. Each action runs
 * asynchronously behind the toolbar spinner and reports its outcome through toasts. Cancel and
 * storno update local invoice records on success and close the blade; closing this blade also
 * removes its child blades.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Racun;
using Brabetia.Data.Entity;
using Brabetia.UI.Core;
using static Brabetia.UI.Core.BladeEnums;
using MixModes.Synergy.VisualFramework.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEF;
using SEF.ViewModel;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Common
{
    public partial class ConfirmDialog
    {
        /// <summary>
        /// Assigned in InitBlade on load; CurrentEntity and all the handlers read it.
        /// </summary>
        private Blade _currentBlade;

        /// <summary>
        /// Set on each read of CurrentEntity; CancelInvoice reads this field directly, relying on
        /// earlier CurrentEntity calls having filled it.
        /// </summary>
        private ConfirmDialogViewModel _currentEntity;

        private ISefClient _sefClient;

        public ConfirmDialog()
        {
            InitializeComponent();
        }

        public ConfirmDialogViewModel CurrentEntity
        {
            get
            {
                // Re-reads the blade's Entity on every access, so a replaced Entity is seen; an
                // Entity of another type yields null.
                _currentEntity = _currentBlade.Entity as ConfirmDialogViewModel;
                return _currentEntity;
            }
        }

        public ISefClient SefClient
        {
            get
            {
                // Created on first use only, so settings are read at the first SEF request and the
                // same client serves later calls.
                if (_sefClient == null)
                {
                    var apiHost = System.Configuration.ConfigurationManager.AppSettings["SefHost"];
                    var apiDetails = _app.Settings.GetApiDetails();
                    _sefClient = new SefClient(apiHost, apiDetails.ApiKeySecret);
                }
                return _sefClient;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Child blades opened from this dialog are closed together with it.
            _currentBlade.Children.ForEach(x => _manager.RemovePinnedWindow(x));
        }

        private void InitBlade()
        {
            _currentBlade = CurrentBlade(InvoiceName.ConfirmDialog.ToString());
            ToolbarSetup();
        }

        private void ToolbarSetup()
        {
            var confirmButton = new ToolbarButton { Name = "Potvrdi", Title = "Potvrdi", Icon = ResourcesUI.CheckO };
            confirmButton.Click += BtnPotvrdi_onClick;
            // Potvrdi runs the chosen action, while Odustani only closes the blade.
            _currentBlade.ToolbarCommands.Add(confirmButton);

            var closeButton = new ToolbarButton { Name = "Odustani", Title = "Odustani", Icon = ResourcesUI.WindowCloseO };
            closeButton.Click += OdustaniIZatvori;
            _currentBlade.ToolbarCommands.Add(closeButton);

            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void BtnPotvrdi_onClick(object sender, RoutedEventArgs e)
        {
            // All four commands need a non-empty comment, otherwise the entity's WarningMessage is
            // shown and nothing is sent; Cancel and Storno act on the sales invoice id, Approve
            // and Decline on the purchase invoice id with accepted true or false, and any other
            // command does nothing.
            switch (CurrentEntity.Command)
            {
                case InvoiceCommandType.Cancel:
                    if (string.IsNullOrEmpty(txtKomentar.Text))
                    {
                        notifier.ShowWarning(CurrentEntity.WarningMessage);
                        return;
                    }
                    CancelInvoice(CurrentEntity.Invoice.SalesInvoiceId, txtKomentar.Text);
                    break;

                case InvoiceCommandType.Approve:
                    if (string.IsNullOrEmpty(txtKomentar.Text))
                    {
                        notifier.ShowWarning(CurrentEntity.WarningMessage);
                        return;
                    }
                    ApproveInvoice(CurrentEntity.PurchaseInvoiceId, true, txtKomentar.Text);
                    break;

                case InvoiceCommandType.Decline:
                    if (string.IsNullOrEmpty(txtKomentar.Text))
                    {
                        notifier.ShowWarning(CurrentEntity.WarningMessage);
                        return;
                    }
                    ApproveInvoice(CurrentEntity.PurchaseInvoiceId, false, txtKomentar.Text);
                    break;

                case InvoiceCommandType.Storno:
                    if (string.IsNullOrEmpty(txtKomentar.Text))
                    {
                        notifier.ShowWarning(CurrentEntity.WarningMessage);
                        return;
                    }
                    StornoInvoice(CurrentEntity.Invoice.SalesInvoiceId, txtKomentar.Text);
                    break;
            }
        }

        private void OdustaniIZatvori(object sender, RoutedEventArgs e)
        {
            _manager.RemovePinnedWindow(_currentBlade);
        }

        /// <summary>
        /// Being async void, the method cannot be awaited by its caller; every exception is caught
        /// here and turned into a toast, so none reaches the dispatcher.
        /// </summary>
        private async void StornoInvoice(string salesInvoiceid, string komentar)
        {
            ToolbarCommands.StartSpin();
            try
            {
                // The reversal document number is the original invoice number with a prefix, e.g.
                // R-15 becomes STORNO_R-15.
                var storniranRacunString = "STORNO_" + CurrentEntity.Invoice.BrojRacuna;
                var result = await SefClient.StornoSalesInvoice(salesInvoiceid, storniranRacunString, komentar);
                if (result.Status.Equals(RequestStatus.Success))
                {
                    notifier.ShowSuccess(CurrentEntity.PopupMessage);
                    // Stores the status taken from the response's Status field, the current time
                    // converted to UTC, and the full response JSON for this invoice.
                    _app.Invoice.UpdateSaleInvoiceStatus(salesInvoiceid, result.Data["Status"].ToString(), DateTime.Now.ToUniversalDateTime(), result.Data.ToString());
                    ToolbarCommands.StopSpin();
                    // The callback runs before the blade is removed, so the opener can react while
                    // this dialog still exists.
                    CurrentEntity.Callback?.Invoke();
                    _manager.RemovePinnedWindow(_currentBlade);
                }
                else
                {
                    notifier.ShowError(result.Message);
                    ToolbarCommands.StopSpin();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                notifier.ShowError("Greska prilikom slanja zahteva.");
                ToolbarCommands.StopSpin();
                return;
            }
            ToolbarCommands.StopSpin();
        }

        private async void ApproveInvoice(string purchaseInvoiceId, bool accepted, string komentar)
        {
            ToolbarCommands.StartSpin();
            try
            {
                // accepted set to true approves the purchase invoice and false declines it, both
                // with the same comment.
                var result = await SefClient.OdobriOdbijUlaznuFakturu(purchaseInvoiceId, accepted, komentar);
                if (result.Status.Equals(RequestStatus.Success))
                {
                    // A successful request can still carry a rejection, so the Success flag in the
                    // returned data decides which toast appears; the dialog stays open in both
                    // cases.
                    var data = result.Data.ToObject<ApproveViewModel>();
                    if (data.Success)
                    {
                        notifier.ShowSuccess(CurrentEntity.PopupMessage);
                    }
                    else
                    {
                        notifier.ShowError(data.Message);
                    }
                    ToolbarCommands.StopSpin();
                }
                else
                {
                    notifier.ShowError(result.Message);
                }
            }
            catch (Exception)
            {
                notifier.ShowError("Greska prilikom slanja zahteva.");
                ToolbarCommands.StopSpin();
                return;
            }
            ToolbarCommands.StopSpin();
        }

        private async void CancelInvoice(string salesInvoiceId, string komentar)
        {
            ToolbarCommands.StartSpin();
            try
            {
                var result = await SefClient.CancelSalesInvoice(salesInvoiceId, komentar);
                if (result.Status.Equals(RequestStatus.Success))
                {
                    notifier.ShowSuccess("Uspešno ste otkazali račun! ");
                    // The status is fetched again after cancelling, so local records hold the
                    // state reported by the service.
                    var getStatus = await SefClient.GetStatus(salesInvoiceId);
                    if (getStatus.Status.Equals(RequestStatus.Success))
                    {
                        var status = JsonConvert.DeserializeObject<InvoiceStatus>(getStatus.Data.ToString());
                        // Local records are updated and the list refreshed only when the
                        // grandparent blade shows an InvoiceList; otherwise the fetched status is
                        // not saved here.
                        if (_currentBlade.ParentBlade.ParentBlade.Content is InvoiceList list)
                        {
                            CurrentEntity.Invoice.InvoiceStatus = status;
                            // Two separate updates: first the whole invoice with its status
                            // object, then the status name and modification time copied from that
                            // object.
                            _app.Invoice.UpdateInvoice(CurrentEntity.Invoice);
                            CurrentEntity.Invoice.EFakStatus = status.Status.ToString();
                            CurrentEntity.Invoice.EFakStatusDatum = status.LastModifiedUtc;
                            _app.Invoice.UpdateInvoiceStatus(CurrentEntity.Invoice);
                            list.OnRefreshButtonClick(this, null);
                        }

                        if (_currentEntity.ParentBlade != null)
                        {
                            // When the dialog was opened from an invoice details blade, its status
                            // label and toolbar are refreshed so its buttons match the new state.
                            var invoiceDetails = (_currentEntity.ParentBlade as Blade).Content as Racun.Invoice;
                            invoiceDetails.lblSefStatus.Content = status.Status;
                            invoiceDetails.ToolbarSetup();
                        }

                        // The blade closes only when both the cancellation and the status read
                        // succeed; a failed status read leaves it open after the success toast.
                        _manager.RemovePinnedWindow(_currentBlade);
                    }
                    else
                    {
                        // Only Error and BadRequest produce a message; any other unsuccessful
                        // status ends without one.
                        if (getStatus.Status.Equals(RequestStatus.Error) || getStatus.Status.Equals(RequestStatus.BadRequest))
                        {
                            var msg = getStatus.Message;
                            notifier.ShowError(msg);
                        }
                    }
                }
                else if (result.Status.Equals(RequestStatus.Error) || result.Status.Equals(RequestStatus.BadRequest))
                {
                    var msg = result.Message;
                    notifier.ShowError(msg);
                }
            }
            catch (Exception)
            {
                notifier.ShowError("Greska prilikom slanja zahteva.");
                ToolbarCommands.StopSpin();
                return;
            }
            ToolbarCommands.StopSpin();
        }
    }
}
