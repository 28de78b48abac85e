/*
 * Shows the cards of the partner held by the current blade in a grid and sets up a toolbar that
 * depends on whether that partner has any cards. On load, InitBlade resolves the blade and partner
 * before the grid is filled. Toolbar buttons open a CardDetails child blade, either for a new item
 * or for the opening state. Refresh reloads the grid, rebuilds the toolbar and asks a parent
 * PartnerDetails to reload its cards. Unloading removes this blade's child blades from the pinned
 * windows.
 */
using System.Windows;
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Partner;
using Brabetia.UI.Core;
using static Brabetia.UI.Core.BladeEnums;
using System.Collections.Generic;

namespace Brabetia.Controls.Card
{
    /// <summary>
    /// Interaction logic for CardList.xaml
    /// </summary>
    public partial class CardList
    {                       
        private Blade _currentBlade;        
        private PartnerViewModel _partner;

        public CardList()
        {
            InitializeComponent();    
        }

        public void InitBlade()
        {
            // The blade is found by the string form of CardName.Status; the cast throws if its
            // Entity is not a PartnerViewModel.
            _currentBlade = CurrentBlade(CardName.Status.ToString());
            _partner = (PartnerViewModel)_currentBlade.Entity;
            ToolbarSetup();
        }

        private void ToolbarSetup()
        {        
            // Both the visible buttons and the blade's command list are cleared, so calling this
            // again on refresh does not duplicate buttons.
            ToolbarCommands.tbBtnGrid.Children.Clear();
            _currentBlade.ToolbarCommands.Clear();

            // Cards are queried again here. With none, only the opening-state button is offered,
            // and refresh is not.
            if (GetCards().Count > 0)
            {

                ToolbarButton addButton = new ToolbarButton { Name = "Add", Title = "Dodaj stavku", Icon = ResourcesUI.AddIcon };
                addButton.Click += Add_Click;
                _currentBlade.ToolbarCommands.Add(addButton);

                ToolbarButton btnRefresh = new ToolbarButton { Name = "Refresh", Title = "Osveži", Icon = ResourcesUI.RefreshIcon };
                btnRefresh.Click += OnRefreshButtonClick;
                _currentBlade.ToolbarCommands.Add(btnRefresh);

            }
            else
            {
                ToolbarButton addButton = new ToolbarButton { Name = "Add", Title = "Otvori početno stanje", Icon = ResourcesUI.AddIcon };
                addButton.Click += FirstState_Click;
                _currentBlade.ToolbarCommands.Add(addButton);
            }

            // Buttons are built from the commands registered above, so this must come last.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private List<CardViewModel> GetCards()
        {
            // Needs _partner from InitBlade; called earlier it fails on null.
            return _app.Card.GetCardsByPartnerId(_partner.Id);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();                                
            dgCards.ItemsSource = GetCards();
        }

        public void OnRefreshButtonClick(object sender, RoutedEventArgs e)
        {
            // Clearing the source first makes the grid drop the old list before the new one is
            // bound.
            dgCards.ItemsSource = null;
         
            dgCards.ItemsSource = GetCards();
            ToolbarSetup();
            // The as-cast gives null when the parent blade holds other content, so the parent
            // reload is skipped.
            var partnerDetails = _currentBlade.ParentBlade.Content as PartnerDetails;
            if (partnerDetails != null)
            {
                partnerDetails.GetCards();
            }


        }


        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The child blade shares this blade's partner entity, not a copy.
            Blade blade = new Blade
            {
                Id = CardName.CardDetails.ToString(),
                Header = "Nova stavka",
                MinWidth = 260,
                Entity = _currentBlade.Entity,
              
        };

            CardDetails control = new CardDetails();

            blade.Content = control;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void FirstState_Click(object sender, RoutedEventArgs e)
        {                       
            // Differs from Add_Click only in its header and in HelpEntity, set to the Pocetno
            // document type name.
            Blade blade = new Blade
            {
                Id = CardName.CardDetails.ToString(),
                Header = "Početno stanje",
                MinWidth = 260,
                Entity = _currentBlade.Entity,
                HelpEntity = Business.Core.Enums.DocumentType.Pocetno.ToString()
            };

            CardDetails control = new CardDetails();

            blade.Content = control;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {            
            _currentBlade.Children.ForEach(a => _manager.RemovePinnedWindow(a));
        }
    }
}
