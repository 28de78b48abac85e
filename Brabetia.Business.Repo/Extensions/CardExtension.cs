/*
 * Converts between the Card entity and CardViewModel by copying the same ten properties in each
 * direction. This lets a card pass between the data layer and the business layer with those values
 * unchanged.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class CardExtension
    {
        public static CardViewModel ToCardViewModel(this Card card) => new CardViewModel
        {
            Id = card.Id,
            PartnerId = card.PartnerId,
            DocumentNumber = card.DocumentNumber,
            DocumentType = card.DocumentType,
            CreateDate = card.CreateDate,
            Debt = card.Debt,
            Demand = card.Demand,
            Balance = card.Balance,
            Reference = card.Reference,
            DocumentDate = card.DocumentDate
        };

        /// <summary>
        /// This mirrors ToCardViewModel. A property added to either class must be copied in both
        /// methods, or it is lost on a round trip.
        /// </summary>
        public static Card ToCardEntity(this CardViewModel cardView) => new Card
        {
            Id = cardView.Id,
            PartnerId = cardView.PartnerId,
            DocumentNumber = cardView.DocumentNumber,
            DocumentType = cardView.DocumentType,
            CreateDate = cardView.CreateDate,
            Debt = cardView.Debt,
            Demand = cardView.Demand,
            Balance = cardView.Balance,
            Reference = cardView.Reference,
            DocumentDate = cardView.DocumentDate
        };
    }
}
