using System.Collections.Generic;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    public class PoreskaIzuzeca : SqlLiteBase, IPoreskaIzuzeca{
        #region Metode
        public List<Entity.PoreskaIzuzeca> GetList(){
            var osnovica = new List<Entity.PoreskaIzuzeca>();
            DbConnection.Open();
            using(var command = new SQLiteCommand("SELECT * FROM PoreskaIzuzeca", DbConnection)){
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        osnovica.Add(reader.ToPoreskaIzuzecaEntity());
                    }
                }
            }
            DbConnection.Close();
            return osnovica;
        }

        public List<Entity.PoreskaIzuzeca> GetListByCategoryId(string selektovanaKategorija)
        {
            var poreskie = new List<Entity.PoreskaIzuzeca>();
            DbConnection.Open();
            using (var command = new SQLiteCommand("select * from poreskaizuzeca where category=@category", DbConnection))
            {
                command.Parameters.AddWithValue("@category", selektovanaKategorija ?? "");
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        poreskie.Add(reader.ToPoreskaIzuzecaEntity());
                    }
                }
            }
            DbConnection.Close();
            return poreskie;
        }
        #endregion
    }
}
