/*
 * Persists and reads products in the SQLite Product table through the DbConnection inherited from
 * SqlLiteBase. Each method opens the connection, runs one parameterised command and closes it in a
 * finally block, so the connection is closed again even after a failed command. Text columns are
 * bound through ToSqlText. Numeric fields such as VPCDobavljaca or Popust are formatted with the
 * en-US culture so they always use a dot as the decimal separator. Rows become entities through
 * the ToProductEntity reader extension.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    /// <summary>
    /// Public implementation of IProduct. Entity.Product is qualified because a bare Product here
    /// names this class.
    /// </summary>
    public class Product : SqlLiteBase, IProduct{
        #region Metode
        /// <summary>
        /// Inserts one product with all twenty-two columns, taking the Id from the caller
        /// unchanged.
        /// </summary>
        public void AddToProductTable(Entity.Product product)
        {
            DbConnection.Open();
            try
            {
                // With en-US a value of 1234.5 is written as "1234.5". A culture with a comma
                // separator would produce "1234,5" and store a different text.
                var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                string sql = "INSERT INTO Product (Id,Sifra,BarKod,Naziv,OznakaProizvoda,KategorijaID,StandardnaKolicina,JedinicaMere,DobavljacID,VPCDobavljaca,RabatPr,PorezPrDobavljaca,MPCDobavljaca,ZavisniTrosak,ZadnjaNabavnaCena,MarzaPr,MarzaIznos,VeleprodajnaCena,Porez,MaloprodajnaCena,Jemstvo,Popust) ";
                string values = "VALUES (@Id, @Sifra, @BarKod, @Naziv, @OznakaProizvoda, @KategorijaID, @StandardnaKolicina, @JedinicaMere, @DobavljacID, @VPCDobavljaca, @RabatPr, @PorezPrDobavljaca, @MPCDobavljaca, @ZavisniTrosak, @ZadnjaNabavnaCena, @MarzaPr, @MarzaIznos, @VeleprodajnaCena, @Porez, @MaloprodajnaCena, @Jemstvo, @Popust)";
                sql = sql + values;

                using (var command = new SQLiteCommand(sql, DbConnection))
                {
                    command.Parameters.AddWithValue("@Id", ToSqlText(product.Id));
                    command.Parameters.AddWithValue("@Sifra", ToSqlText(product.Sifra));
                    command.Parameters.AddWithValue("@BarKod", ToSqlText(product.BarKod));
                    command.Parameters.AddWithValue("@Naziv", ToSqlText(product.Naziv));
                    command.Parameters.AddWithValue("@OznakaProizvoda", ToSqlText(product.OznakaProizvoda));
                    command.Parameters.AddWithValue("@KategorijaID", ToSqlText(product.KategorijaID));
                    command.Parameters.AddWithValue("@StandardnaKolicina", product.StandardnaKolicina.ToString(culture));
                    command.Parameters.AddWithValue("@JedinicaMere", ToSqlText(product.JedinicaMere));
                    command.Parameters.AddWithValue("@DobavljacID", ToSqlText(product.DobavljacID));
                    command.Parameters.AddWithValue("@VPCDobavljaca", product.VPCDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@RabatPr", product.RabatPr.ToString(culture));
                    command.Parameters.AddWithValue("@PorezPrDobavljaca", product.PorezPrDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@MPCDobavljaca", product.MPCDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@ZavisniTrosak", product.ZavisniTrosak.ToString(culture));
                    command.Parameters.AddWithValue("@ZadnjaNabavnaCena", product.ZadnjaNabavnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@MarzaPr", product.MarzaPr.ToString(culture));
                    command.Parameters.AddWithValue("@MarzaIznos", product.MarzaIznos.ToString(culture));
                    command.Parameters.AddWithValue("@VeleprodajnaCena", product.VeleprodajnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@Porez", product.Porez.ToString(culture));
                    command.Parameters.AddWithValue("@MaloprodajnaCena", product.MaloprodajnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@Jemstvo", product.Jemstvo.ToString(culture));
                    command.Parameters.AddWithValue("@Popust", product.Popust.ToString(culture));
                    // The affected row count is ignored. A failure arrives as the exception from
                    // ExecuteNonQuery, after which the finally block still closes the connection.
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Returns every product row in reader order, or an empty list when the table has no rows.
        /// </summary>
        public List<Entity.Product> GetAllProducts(){
            List<Entity.Product> productList = new List<Entity.Product>();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM Product", DbConnection)){
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            productList.Add(reader.ToProductEntity());
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return productList;
        }

        /// <summary>
        /// Returns the last row read with this Id. When none matches, the caller gets a new empty
        /// Product rather than null, so a null check does not detect a missing product.
        /// </summary>
        public Entity.Product GetProductById(string productId){
            Entity.Product product = new Entity.Product();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM Product WHERE Id = @Id;", DbConnection)){
                    // A null id becomes an empty string, which matches only rows whose Id is empty
                    // text.
                    command.Parameters.AddWithValue("@Id", productId ?? "");
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            product = reader.ToProductEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return product;
        }

        /// <summary>
        /// Rewrites every column except Id in the row whose Id equals _product.Id. Every field is
        /// written, so a partially filled entity overwrites stored values with empty text or
        /// default numbers. An unknown Id updates nothing and raises no error.
        /// </summary>
        public void UpdateProduct(Entity.Product _product){
            DbConnection.Open();
            try
            {
                // Uses the same en-US formatting as the insert, so updated and inserted numbers
                // share one text form.
                var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                var sql = "UPDATE Product SET Sifra = @Sifra,BarKod = @BarKod,Naziv = @Naziv,OznakaProizvoda = @OznakaProizvoda,KategorijaID = @KategorijaID,";
                sql += "StandardnaKolicina = @StandardnaKolicina,JedinicaMere = @JedinicaMere,DobavljacID = @DobavljacID,";
                sql += "VPCDobavljaca = @VPCDobavljaca,RabatPr = @RabatPr,PorezPrDobavljaca = @PorezPrDobavljaca,";
                sql += "MPCDobavljaca = @MPCDobavljaca,ZavisniTrosak = @ZavisniTrosak,ZadnjaNabavnaCena = @ZadnjaNabavnaCena,";
                sql += "MarzaPr = @MarzaPr,MarzaIznos = @MarzaIznos,VeleprodajnaCena = @VeleprodajnaCena,";
                sql += "Porez = @Porez,MaloprodajnaCena = @MaloprodajnaCena,Jemstvo = @Jemstvo,Popust = @Popust ";
                sql += "WHERE Id = @Id";

                using(var command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@Sifra", ToSqlText(_product.Sifra));
                    command.Parameters.AddWithValue("@BarKod", ToSqlText(_product.BarKod));
                    command.Parameters.AddWithValue("@Naziv", ToSqlText(_product.Naziv));
                    command.Parameters.AddWithValue("@OznakaProizvoda", ToSqlText(_product.OznakaProizvoda));
                    command.Parameters.AddWithValue("@KategorijaID", ToSqlText(_product.KategorijaID));
                    command.Parameters.AddWithValue("@StandardnaKolicina", _product.StandardnaKolicina.ToString(culture));
                    command.Parameters.AddWithValue("@JedinicaMere", ToSqlText(_product.JedinicaMere));
                    command.Parameters.AddWithValue("@DobavljacID", ToSqlText(_product.DobavljacID));
                    command.Parameters.AddWithValue("@VPCDobavljaca", _product.VPCDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@RabatPr", _product.RabatPr.ToString(culture));
                    command.Parameters.AddWithValue("@PorezPrDobavljaca", _product.PorezPrDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@MPCDobavljaca", _product.MPCDobavljaca.ToString(culture));
                    command.Parameters.AddWithValue("@ZavisniTrosak", _product.ZavisniTrosak.ToString(culture));
                    command.Parameters.AddWithValue("@ZadnjaNabavnaCena", _product.ZadnjaNabavnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@MarzaPr", _product.MarzaPr.ToString(culture));
                    command.Parameters.AddWithValue("@MarzaIznos", _product.MarzaIznos.ToString(culture));
                    command.Parameters.AddWithValue("@VeleprodajnaCena", _product.VeleprodajnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@Porez", _product.Porez.ToString(culture));
                    command.Parameters.AddWithValue("@MaloprodajnaCena", _product.MaloprodajnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@Jemstvo", _product.Jemstvo.ToString(culture));
                    command.Parameters.AddWithValue("@Popust", _product.Popust.ToString(culture));
                    // Bound last. Parameters are matched by name, so the order of these calls does
                    // not matter.
                    command.Parameters.AddWithValue("@Id", ToSqlText(_product.Id));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Null becomes an empty string. Other non-string values are formatted by Convert using the
        /// current culture.
        /// </summary>
        private static string ToSqlText(object value){
            return Convert.ToString(value);
        }

        #endregion
    }
}
