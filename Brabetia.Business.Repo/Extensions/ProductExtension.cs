/*
 * Converts products between the Product entity and ProductViewModel in both directions, copying
 * the same twenty-two fields one to one. No price, margin or tax value is derived or checked
 * against the others here. Figures therefore stay exactly as stored or entered, even when they do
 * not agree with each other. A field added to either type must be added to both methods, or it is
 * lost in one direction.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo.Extensions
{
    public static class ProductExtension
    {

        public static ProductViewModel ToProductViewModel(this Product productEntity)
        {
            // KategorijaID and DobavljacID are copied as raw keys, and the related category and
            // supplier are not loaded or resolved here.
            return new ProductViewModel
            {
                Id = productEntity.Id,
                Sifra = productEntity.Sifra,
                BarKod = productEntity.BarKod,
                Naziv = productEntity.Naziv,
                OznakaProizvoda = productEntity.OznakaProizvoda,
                KategorijaID = productEntity.KategorijaID,
                StandardnaKolicina = productEntity.StandardnaKolicina,
                JedinicaMere = productEntity.JedinicaMere,
                DobavljacID = productEntity.DobavljacID,
                VPCDobavljaca = productEntity.VPCDobavljaca,
                RabatPr = productEntity.RabatPr,
                PorezPrDobavljaca = productEntity.PorezPrDobavljaca,
                MPCDobavljaca = productEntity.MPCDobavljaca,
                ZavisniTrosak = productEntity.ZavisniTrosak,
                ZadnjaNabavnaCena = productEntity.ZadnjaNabavnaCena,
                MarzaPr = productEntity.MarzaPr,
                MarzaIznos = productEntity.MarzaIznos,
                VeleprodajnaCena = productEntity.VeleprodajnaCena,
                Porez = productEntity.Porez,
                MaloprodajnaCena = productEntity.MaloprodajnaCena,
                Popust = productEntity.Popust,
                Jemstvo = productEntity.Jemstvo
            };
        }

        public static Product ToProductEntity(this ProductViewModel productView)
        {
            // MarzaIznos, VeleprodajnaCena and MaloprodajnaCena are taken from the view model as
            // they are, so changing one price field, such as ZadnjaNabavnaCena, does not update
            // the others on the saved entity.
            return new Product
            {
                Id = productView.Id,
                Sifra = productView.Sifra,
                BarKod = productView.BarKod,
                Naziv = productView.Naziv,
                OznakaProizvoda = productView.OznakaProizvoda,
                KategorijaID = productView.KategorijaID,
                StandardnaKolicina = productView.StandardnaKolicina,
                JedinicaMere = productView.JedinicaMere,
                DobavljacID = productView.DobavljacID,
                VPCDobavljaca = productView.VPCDobavljaca,
                RabatPr = productView.RabatPr,
                PorezPrDobavljaca = productView.PorezPrDobavljaca,
                MPCDobavljaca = productView.MPCDobavljaca,
                ZavisniTrosak = productView.ZavisniTrosak,
                ZadnjaNabavnaCena = productView.ZadnjaNabavnaCena,
                MarzaPr = productView.MarzaPr,
                MarzaIznos = productView.MarzaIznos,
                VeleprodajnaCena = productView.VeleprodajnaCena,
                Porez = productView.Porez,
                MaloprodajnaCena = productView.MaloprodajnaCena,
                Popust = productView.Popust,
                Jemstvo = productView.Jemstvo
            };
        }
    }
}
