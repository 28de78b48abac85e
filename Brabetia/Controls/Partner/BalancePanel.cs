/*
 * BalancePanel is a horizontal panel with a balance label and a button. CalculateBalance sums
 * Demand minus Debt over the given card rows and remembers the partner's blade. The button then
 * opens a card list blade beside that blade, carrying the same entity.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Controls.Card;
using Brabetia.UI.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Brabetia.Controls.Partner
{
    /// <summary>
    /// Saldo partnera iz stavki kartice; dugme otvara karticu partnera
    /// </summary>
    public class BalancePanel : StackPanel
    {
        readonly TextBlock _balance = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 10, 0) };
        Blade _partnerBlade;

        public BalancePanel()
        {
            Orientation = Orientation.Horizontal;
            var btnCard = new Button { Content = "Kartica partnera", Padding = new Thickness(5, 2, 5, 2) };
            btnCard.Click += OpenCardList;
            Children.Add(_balance);
            Children.Add(btnCard);
        }

        public void CalculateBalance(List<CardViewModel> cards, Blade partnerBlade)
        {
            _partnerBlade = partnerBlade;
            // For rows with Demand/Debt of 100/30 and 50/0, the sum is 70 + 50 = 120, shown with
            // two decimals in the current culture. An empty list gives 0.
            _balance.Text = "Saldo: " + cards.Sum(a => a.Demand - a.Debt).ToString("N2");
        }

        void OpenCardList(object sender, RoutedEventArgs e)
        {
            // _partnerBlade is set only in CalculateBalance, so that must run before the button is
            // clicked.
            var blade = new Blade { Id = BladeEnums.CardName.Status.ToString(), Header = "Kartica partnera", MinWidth = 400, Entity = _partnerBlade.Entity, Content = new CardList() };
            (Application.Current.Properties["Blades"] as Blades).ShowBlade(blade, _partnerBlade, true);
        }
    }
}
