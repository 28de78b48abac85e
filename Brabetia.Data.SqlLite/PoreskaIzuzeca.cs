/*
 * Reads tax exemption entries from the PoreskaIzuzeca table, either all of them or only those for
 * one category. Each row is mapped through ToPoreskaIzuzecaEntity. Both methods open the inherited
 * connection, read every row into a new list and close the connection.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    public class PoreskaIzuzeca : SqlLiteBase, IPoreskaIzuzeca{
        #region Metode
        public List<Entity.PoreskaIzuzeca> GetList(){
            var izuzeca = new List<Entity.PoreskaIzuzeca>();
            DbConnection.Open();
            using(var command = new SQLiteCommand("SELECT * FROM PoreskaIzuzeca", DbConnection)){
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        izuzeca.Add(reader.ToPoreskaIzuzecaEntity());
                    }
                }
            }
            DbConnection.Close();
            return izuzeca;
        }

        /// <summary>
        /// The table and column names are lower case here. SQLite treats identifiers
        /// case-insensitively, so this reads the same table as GetList. A null category is sent as
        /// an empty string and yields an empty list unless rows have an empty category.
        /// </summary>
        public List<Entity.PoreskaIzuzeca> GetListByCategoryId(string selektovanaKategorija)
        {
            var izuzeca = new List<Entity.PoreskaIzuzeca>();
            DbConnection.Open();
            using (var command = new SQLiteCommand("select * from poreskaizuzeca where category=@category", DbConnection))
            {
                command.Parameters.AddWithValue("@category", selektovanaKategorija ?? "");
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        izuzeca.Add(reader.ToPoreskaIzuzecaEntity());
                    }
                }
            }
            DbConnection.Close();
            return izuzeca;
        }
        #endregion
    }
}
