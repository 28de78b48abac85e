/*
 * Maps business partners between the Partner entity and PartnerViewModel. Most fields are copied
 * unchanged. The two role flags, Kupac and Dobavljac, are strings on the entity and booleans on
 * the view model, so the two methods convert them in opposite directions.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System.Linq;

namespace Brabetia.Business.Repo.Extensions
{
    public static class PartnerExtension
    {

        public static PartnerViewModel ToPartnerViewModel(this Partner partnerEntity)
        {
            // Only the exact string "1" becomes true. "0", null, an empty string or any other
            // value such as "Y" or " 1" reads as false.
            return new PartnerViewModel
            {
                Id = partnerEntity.Id,
                Name = partnerEntity.Name,
                PIB = partnerEntity.PIB,
                SifraPartnera = partnerEntity.SifraPartnera,
                MatNumber = partnerEntity.MatNumber,
                Address1 = partnerEntity.Address1,
                Address2 = partnerEntity.Address2,
                Address3 = partnerEntity.Address3,
                Zip = partnerEntity.Zip,
                Place = partnerEntity.Place,
                State = partnerEntity.State,
                EMail = partnerEntity.EMail,
                Phone = partnerEntity.Phone,
                Napomena = partnerEntity.Napomena,
                Kupac = partnerEntity.Kupac == "1" ? true : false,
                Dobavljac = partnerEntity.Dobavljac == "1" ? true : false,
                JBKJS = partnerEntity.JBKJS,
                BudzetskiKorisnik = partnerEntity.BudzetskiKorisnik,
                TekuciRacun = partnerEntity.TekuciRacun,
                SaljeSeUCRF = partnerEntity.SaljeSeUCRF
            };
        }

        public static Partner ToPartnerEntity(this PartnerViewModel partnerView)
        {
            // Booleans are written back as "1" or "0". An entity flag that held some other value,
            // for example null, therefore comes back as "0" after a round trip through the view
            // model.
            return new Partner
            {
                Id = partnerView.Id,
                Name = partnerView.Name,
                PIB = partnerView.PIB,
                SifraPartnera = partnerView.SifraPartnera,
                MatNumber = partnerView.MatNumber,
                Address1 = partnerView.Address1,
                Address2 = partnerView.Address2,
                Address3 = partnerView.Address3,
                Zip = partnerView.Zip,
                Place = partnerView.Place,
                State = partnerView.State,
                EMail = partnerView.EMail,
                Phone = partnerView.Phone,
                Napomena = partnerView.Napomena,
                Kupac = partnerView.Kupac ? "1" : "0",
                Dobavljac = partnerView.Dobavljac ? "1" : "0",
                JBKJS = partnerView.JBKJS,
                BudzetskiKorisnik = partnerView.BudzetskiKorisnik,
                TekuciRacun = partnerView.TekuciRacun,
                SaljeSeUCRF = partnerView.SaljeSeUCRF
            };
        }
    }
}
