/*
 * Plain data class for a product record, with eight string properties for codes, names and ids and
 * fourteen decimal amounts. No amount is computed from another here, so keeping them consistent is
 * up to the code that sets them.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class Product
    {
        public string Id { get; set; }

        public string Sifra { get; set; }

        public string BarKod { get; set; }

        public string Naziv { get; set; }

        public string OznakaProizvoda { get; set; }

        /// <summary>
        /// KategorijaID and DobavljacID are plain strings, and no navigation property or key
        /// constraint in this class ties them to other records.
        /// </summary>
        public string KategorijaID { get; set; }

        public decimal StandardnaKolicina { get; set; }

        public string JedinicaMere { get; set; }

        public string DobavljacID { get; set; }

        public decimal VPCDobavljaca { get; set; }

        public decimal RabatPr { get; set; }

        public decimal PorezPrDobavljaca { get; set; }

        public decimal MPCDobavljaca { get; set; }

        public decimal ZavisniTrosak { get; set; }

        public decimal ZadnjaNabavnaCena { get; set; }

        public decimal MarzaPr { get; set; }

        public decimal MarzaIznos { get; set; }

        public decimal VeleprodajnaCena { get; set; }

        public decimal Porez { get; set; }

        public decimal MaloprodajnaCena { get; set; }

        public decimal Popust { get; set; }

        public decimal Jemstvo { get; set; }
    }
}
