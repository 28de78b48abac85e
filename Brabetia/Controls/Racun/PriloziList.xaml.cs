/*
 * Lists the PDF attachments of the invoice held by the current blade and lets the user add,
 * preview and delete them. On load, InitBlade takes the blade's InvoiceViewModel as _parent,
 * builds the toolbar and binds the grid to _parent.Prilozi. Each later change edits that same
 * list, rebinds the grid and asks the parent blade's Invoice control to refresh. Adding is offered
 * only while the invoice has no BrojRacuna.
 */
namespace Brabetia.Controls.Racun
{
    using Business.Core;
    using Business.ViewModel;
    using Data.Entity;
    using Brabetia.UI.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using ToastNotifications.Messages;

    public partial class PriloziList : BaseUserControl
    {
        private Blade _currentBlade;
        /// <summary>
        /// The invoice whose Prilozi list the grid shows. It is set in InitBlade, so the handlers
        /// rely on OnLoaded having run first.
        /// </summary>
        private InvoiceViewModel _parent;

        public PriloziList()
        {
            InitializeComponent();
        }

        #region Events
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
        }

        private void OnPriloziButtonClick(object sender, RoutedEventArgs e)
        {
            var open = new OpenFileDialog();

            open.Filter = "PDF files (*.pdf)|*.pdf";
            if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var fileName = open.FileName;

                if (fileName != null)
                {
                    // The whole file is read and kept as Base64 text in the view model; the
                    // preview decodes it back to bytes.
                    var fileString = Convert.ToBase64String(File.ReadAllBytes(fileName));

                    // RedniBroj is one past the grid's current row count, so with two rows shown
                    // the new attachment gets "3".
                    var prilog = new PrilogViewModel
                    {
                        Id = "",
                        InvoiceId = _parent.InvoiceId,
                        RedniBroj = (dgPrilozi.Items.Count + 1).ToString(),
                        FileName = open.SafeFileName,
                        File = fileString,
                        MimeType = "application/pdf"
                    };
                    // Duplicates are judged by file name alone, by exact string equality, so a
                    // file with the same name from another folder is rejected with a warning.
                    if(_parent.Prilozi.Where(a=>a.FileName == prilog.FileName).ToList().Count == 0)
                    {
                        _parent.Prilozi.Add(prilog);

                        (_currentBlade.ParentBlade.Content as Racun.Invoice).OnRefreshButtonClick(this, null);

                        // Clearing ItemsSource first makes the grid re-read the list, because the
                        // same list instance is assigned again.
                        dgPrilozi.ItemsSource = null;
                        dgPrilozi.ItemsSource = _parent.Prilozi;
                    }
                    else
                    {
                        notifier.ShowWarning("Prilog sa imenom '" + prilog.FileName + "' je već dodat! ");
                    }
                }
            }
        }

        private void btnDeleteRow_Click(object sender, RoutedEventArgs e)
        {
            var value = (PrilogViewModel)dgPrilozi.SelectedValue;

            _parent.Prilozi.Remove(value);
            // After removal the serial numbers are rewritten to 1..n in list order, so removing
            // the second of three rows makes the former third "2".
            _parent.Prilozi.ForEach(a => a.RedniBroj = (_parent.Prilozi.IndexOf(a) + 1).ToString());

            dgPrilozi.ItemsSource = null;
            dgPrilozi.ItemsSource = _parent.Prilozi;

            (_currentBlade.ParentBlade.Content as Racun.Invoice).OnRefreshButtonClick(this, null);
        }
        #endregion

        #region Methods
        private void InitBlade()
        {
            // The blade is found by the Prilozi name, and its Entity is expected to be an
            // InvoiceViewModel.
            _currentBlade = CurrentBlade(BladeEnums.PriloziName.Prilozi.ToString());
            _parent = _currentBlade.Entity as InvoiceViewModel;

            ToolbarSetup();

            dgPrilozi.ItemsSource = null;
            dgPrilozi.ItemsSource = _parent.Prilozi;
        }

        private void ToolbarSetup()
        {
            if (string.IsNullOrWhiteSpace(_parent.BrojRacuna))
            {
                var btnAddPrilog = new ToolbarButton
                {
                    Name = "AddPrilog",
                    Title = "Priloži dokument",
                    Icon = ResourcesUI.AddIcon,
                };

                btnAddPrilog.Click += OnPriloziButtonClick;

                _currentBlade.ToolbarCommands.Add(btnAddPrilog);
            }

            // CreateButtons builds the toolbar from the blade's ToolbarCommands, so it has to run
            // after the button is added.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        #endregion

        private void dgPrilozi_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            var dg = (System.Windows.Controls.DataGrid)sender;
            // Once the invoice has a number, the grid's third column is hidden. This check repeats
            // for each row as it loads.
            if (!string.IsNullOrEmpty((_currentBlade.Entity as InvoiceViewModel).BrojRacuna))
            {
                dg.Columns[2].Visibility = Visibility.Hidden;
            }
        }

        private void dgPrilozi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void btnPreviewRow_Click(object sender, RoutedEventArgs e)
        {
            var value = (PrilogViewModel)dgPrilozi.SelectedValue;

            // The selected row's stored Base64 text is decoded back to bytes and shown in a modal
            // PDF window.
            var previewPdf = new PDF(Convert.FromBase64String(value.File), value.FileName);

            previewPdf.ShowDialog();
        }
    }
}
