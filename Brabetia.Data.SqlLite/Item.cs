/*
 * Stores and reads invoice line items in the SQLite Item table, using the DbConnection inherited
 * from SqlLiteBase. Each public method opens that connection, runs one parameterised command and
 * closes it again in a finally block, so no open connection carries over between calls. Writes
 * bind every column as a string. Text-like fields go through ToSqlText, and numeric fields are
 * formatted with the en-US culture. Reads turn each result row into an entity through the
 * ToItemEntity reader extension.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    /// <summary>
    /// Internal implementation of IItem. Its methods write the entity as Entity.Item because inside
    /// this namespace a bare Item names this class.
    /// </summary>
    class Item : SqlLiteBase, IItem {
        #region Metode
        /// <summary>
        /// Inserts one row with all seventeen columns. The Id is taken from the caller as is;
        /// nothing here generates or checks it.
        /// </summary>
        public void AddToItemTable(Entity.Item item){
            DbConnection.Open();
            try
            {
                // Created on each call. With en-US the decimal separator is a dot, so a quantity
                // of 2.5 is written as "2.5" even when the thread culture would render it as
                // "2,5".
                var culture = CultureInfo.CreateSpecificCulture("en-US");
                string sql = "INSERT INTO Item (Id,RedniBroj,SifraArtikla,Opis,JedinicaMere,Kolicina,JedinicnaCena,BrutoCena,RabatProcenat,RabatIznos,PoreskaOsnovica,PoreskaStopa,IznosPdv,Ukupno,IdInvoice,TaxCategory,InternaSifraArtikla) ";
                string values = "VALUES (@Id, @RedniBroj, @SifraArtikla, @Opis, @JedinicaMere, @Kolicina, @JedinicnaCena, @BrutoCena, @RabatProcenat, @RabatIznos, @PoreskaOsnovica, @PoreskaStopa, @IznosPdv, @Ukupno, @IdInvoice, @TaxCategory, @InternaSifraArtikla)";
                sql = sql + values;

                using(var command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@Id", ToSqlText(item.Id));
                    command.Parameters.AddWithValue("@RedniBroj", ToSqlText(item.RedniBroj));
                    command.Parameters.AddWithValue("@SifraArtikla", ToSqlText(item.SifraArtikla));
                    command.Parameters.AddWithValue("@Opis", ToSqlText(item.Opis));
                    command.Parameters.AddWithValue("@JedinicaMere", ToSqlText(item.JedinicaMere));
                    // Numeric fields bypass ToSqlText so their stored text does not depend on the
                    // current culture.
                    command.Parameters.AddWithValue("@Kolicina", item.Kolicina.ToString(culture));
                    command.Parameters.AddWithValue("@JedinicnaCena", item.JedinicnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@BrutoCena", item.BrutoCena.ToString(culture));
                    command.Parameters.AddWithValue("@RabatProcenat", item.RabatProcenat.ToString(culture));
                    command.Parameters.AddWithValue("@RabatIznos", item.RabatIznos.ToString(culture));
                    command.Parameters.AddWithValue("@PoreskaOsnovica", item.PoreskaOsnovica.ToString(culture));
                    // Unlike the surrounding amounts, PoreskaStopa goes through ToSqlText, so if
                    // it is a non-string value its text follows the current culture.
                    command.Parameters.AddWithValue("@PoreskaStopa", ToSqlText(item.PoreskaStopa));
                    command.Parameters.AddWithValue("@IznosPdv", item.IznosPdv.ToString(culture));
                    command.Parameters.AddWithValue("@Ukupno", item.Ukupno.ToString(culture));
                    command.Parameters.AddWithValue("@IdInvoice", ToSqlText(item.IdInvoice));
                    command.Parameters.AddWithValue("@TaxCategory", ToSqlText(item.TaxCategory));
                    command.Parameters.AddWithValue("@InternaSifraArtikla", ToSqlText(item.InternaSifraArtikla));
                    // The returned row count is not inspected; a failing insert surfaces only as
                    // the exception thrown by ExecuteNonQuery.
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                // Runs even when the command throws, so the connection is closed before the next
                // call opens it.
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Returns every item whose IdInvoice equals invoiceID, in reader order. When nothing
        /// matches it returns an empty list, never null.
        /// </summary>
        public List<Entity.Item> GetItemByInvoiceId(string invoiceID){
            var itemList = new List<Entity.Item>();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM Item WHERE IdInvoice = @IdInvoice;", DbConnection)){
                    // A null id is sent as an empty string, which matches only rows whose
                    // IdInvoice is empty text.
                    command.Parameters.AddWithValue("@IdInvoice", invoiceID ?? "");
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            itemList.Add(reader.ToItemEntity());
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return itemList;
        }

        /// <summary>
        /// Looks up one item by Id. If no row matches, the freshly constructed empty entity is
        /// returned instead of null. If several rows match, each overwrites the previous one and
        /// the last row read wins.
        /// </summary>
        public Entity.Item GetItemById(string itemID){
            var artikal = new Entity.Item();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM Item WHERE Id = @Id;", DbConnection)){
                    command.Parameters.AddWithValue("@Id", itemID ?? "");
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            artikal = reader.ToItemEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return artikal;
        }

        /// <summary>
        /// Returns all rows of the Item table with no filter and no ordering.
        /// </summary>
        public List<Entity.Item> GetItemList(){
            var itemList = new List<Entity.Item>();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM Item;", DbConnection)){
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            itemList.Add(reader.ToItemEntity());
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return itemList;
        }

        /// <summary>
        /// Overwrites every column except Id in the row whose Id equals _item.Id. Fields left unset
        /// on the entity are written back as empty text or as their default number. When no row has
        /// that Id, the statement changes nothing and raises no error.
        /// </summary>
        public void UpdateItem(Entity.Item _item){
            DbConnection.Open();
            try
            {
                var culture = CultureInfo.CreateSpecificCulture("en-US");
                var sql = "UPDATE Item SET SifraArtikla = @SifraArtikla,Opis = @Opis,RedniBroj = @RedniBroj,JedinicaMere = @JedinicaMere,";
                sql += "Kolicina = @Kolicina,";
                sql += "JedinicnaCena = @JedinicnaCena";
                sql += ",BrutoCena = @BrutoCena";
                sql += ",RabatProcenat = @RabatProcenat";
                sql += ",RabatIznos = @RabatIznos";
                sql += ",PoreskaOsnovica = @PoreskaOsnovica";
                sql += ",PoreskaStopa = @PoreskaStopa,";
                sql += "IznosPdv = @IznosPdv";
                sql += ",Ukupno = @Ukupno";
                // IdInvoice is rewritten as well, so this same call can move an item to another
                // invoice.
                sql += ",IdInvoice = @IdInvoice,TaxCategory = @TaxCategory,InternaSifraArtikla = @InternaSifraArtikla ";
                sql += "WHERE Id = @Id";

                using(SQLiteCommand command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@SifraArtikla", ToSqlText(_item.SifraArtikla));
                    command.Parameters.AddWithValue("@Opis", ToSqlText(_item.Opis));
                    command.Parameters.AddWithValue("@RedniBroj", ToSqlText(_item.RedniBroj));
                    command.Parameters.AddWithValue("@JedinicaMere", ToSqlText(_item.JedinicaMere));
                    command.Parameters.AddWithValue("@Kolicina", _item.Kolicina.ToString(culture));
                    command.Parameters.AddWithValue("@JedinicnaCena", _item.JedinicnaCena.ToString(culture));
                    command.Parameters.AddWithValue("@BrutoCena", _item.BrutoCena.ToString(culture));
                    command.Parameters.AddWithValue("@RabatProcenat", _item.RabatProcenat.ToString(culture));
                    command.Parameters.AddWithValue("@RabatIznos", _item.RabatIznos.ToString(culture));
                    command.Parameters.AddWithValue("@PoreskaOsnovica", _item.PoreskaOsnovica.ToString(culture));
                    command.Parameters.AddWithValue("@PoreskaStopa", ToSqlText(_item.PoreskaStopa));
                    command.Parameters.AddWithValue("@IznosPdv", _item.IznosPdv.ToString(culture));
                    command.Parameters.AddWithValue("@Ukupno", _item.Ukupno.ToString(culture));
                    command.Parameters.AddWithValue("@IdInvoice", ToSqlText(_item.IdInvoice));
                    command.Parameters.AddWithValue("@TaxCategory", ToSqlText(_item.TaxCategory));
                    command.Parameters.AddWithValue("@InternaSifraArtikla", ToSqlText(_item.InternaSifraArtikla));
                    // Bound last. That works because parameters are matched by name, not by
                    // position.
                    command.Parameters.AddWithValue("@Id", ToSqlText(_item.Id));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Converts any value to text for binding. Null becomes an empty string, so these writes
        /// never store SQL NULL. Non-string values are formatted by Convert using the current
        /// culture.
        /// </summary>
        private static string ToSqlText(object value){
            return Convert.ToString(value);
        }
        #endregion

    }
}
