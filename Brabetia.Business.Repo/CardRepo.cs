/*
 * Card repository that converts between CardViewModel and data entities and passes storage work to
 * the data layer reached through the inherited DataApp property. Writes map the view model to an
 * entity before calling the data layer. Reads map the returned entities back. The balance method
 * sums figures across all of a partner's cards.
 */
using System.Collections.Generic;
using System.Linq;
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System;

namespace Brabetia.Business.Repo
{
    public class CardRepo : GenericRepo, ICard
    {
        public void AddToCardTable(CardViewModel card)
        {
            DataApp.Card.AddToCardTable(card.ToCardEntity());
        }
        public CardViewModel GetCardById(string cardId)
        {
            return DataApp.Card.GetCardById(cardId).ToCardViewModel();
        }

        public List<CardViewModel> GetCardsByPartnerId(string partnerId)
        {
            // Each returned card is converted into a new list. If the partner has no cards, the
            // result is an empty list.
            List<CardViewModel> temp=new List<CardViewModel>();
            foreach (var cards in DataApp.Card.GetCardsByPartnerId(partnerId))
            {
                    temp.Add(cards.ToCardViewModel());
            }
            return temp;
           
        }

         public void UpdateCard(CardViewModel _card)
        {
            DataApp.Card.UpdateCard(_card.ToCardEntity());
        }

        /// <summary>
        /// Only a fresh random Guid is produced. Nothing is checked or stored, so the caller must
        /// put it on the card before adding it.
        /// </summary>
        public Guid GenerateCardId()
        {           
            return Guid.NewGuid();
        }

        /// <summary>
        /// The balance is total Demand minus total Debt over the partner's cards. For example,
        /// demands 100 and 50 with debts 30 and 0 give 150 - 30 = 120. With no cards, both sums are
        /// 0, so the result is 0.
        /// </summary>
        public decimal GetSalod(string partnerId)
        {
            var cards = DataApp.Card.GetCardsByPartnerId(partnerId);
            decimal zaduzeno = 0;
            zaduzeno = (from a in cards select a.Debt).Sum(); 
            return (from a in cards select a.Demand).Sum() - zaduzeno;
          
        }
    }
}
