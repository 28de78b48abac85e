/*
 * Records and queries rows of the MigrationHistory table, where each row holds a Version, a
 * MigrationDate and an ExceptionLog under an Id. Every method opens the inherited DbConnection,
 * runs one parameterised command and closes the connection in a finally block. All written values
 * are bound as text through ToSqlText.
 */
using System;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Entity = Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    /// <summary>
    /// Public implementation of IMigrationHistory. The Entity alias above points at
    /// Brabetia.Data.Entity, so Entity.MigrationHistory names the entity and not this class.
    /// </summary>
    public class MigrationHistory : SqlLiteBase, IMigrationHistory {
        #region metode

        public void AddToMigrationHistoryTable(Entity.MigrationHistory migration){
            DbConnection.Open();
            try
            {
                string sql = "INSERT INTO MigrationHistory (Id,Version,MigrationDate,ExceptionLog) ";
                string values = "VALUES (@Id, @Version, @MigrationDate, @ExceptionLog)";
                sql = sql + values;

                using(var command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@Id", ToSqlText(migration.Id));
                    command.Parameters.AddWithValue("@Version", ToSqlText(migration.Version));
                    // MigrationDate goes through Convert.ToString, so a non-string date is stored
                    // in the current culture's format.
                    command.Parameters.AddWithValue("@MigrationDate", ToSqlText(migration.MigrationDate));
                    command.Parameters.AddWithValue("@ExceptionLog", ToSqlText(migration.ExceptionLog));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Reports whether a row with this Version exists by keeping the Version text of the last
        /// matching row. A null or empty version always yields false: the query then matches only
        /// rows with an empty Version, whose text is empty too.
        /// </summary>
        public bool CheckMigrationExist(string version){

            var postojiBrojEntiteta = "";

            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM MigrationHistory WHERE Version = @Version;", DbConnection)){
                    command.Parameters.AddWithValue("@Version", version ?? "");
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            postojiBrojEntiteta = reader["Version"].ToString();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            if(postojiBrojEntiteta == ""){
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the last row read with the given Id. When there is none, it returns a new empty
        /// entity rather than null.
        /// </summary>
        public Entity.MigrationHistory GetMigrationById(string migrationId){
            var migration = new Entity.MigrationHistory();
            DbConnection.Open();
            try
            {
                using(var command = new SQLiteCommand("SELECT * FROM MigrationHistory WHERE Id = @Id;", DbConnection)){
                    command.Parameters.AddWithValue("@Id", migrationId ?? "");
                    using(SQLiteDataReader reader = command.ExecuteReader()){
                        while(reader.Read()){
                            migration = reader.ToMigrationHistoryEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return migration;
        }

        /// <summary>
        /// Rewrites Version, MigrationDate and ExceptionLog for the row with this Id. An unknown Id
        /// changes nothing and raises no error.
        /// </summary>
        public void UpdateMigrationHistory(Entity.MigrationHistory _migration){
            DbConnection.Open();
            try
            {
                var sql = "UPDATE MigrationHistory SET Version = @Version,";
                sql += "MigrationDate = @MigrationDate,";
                sql += "ExceptionLog = @ExceptionLog ";
                sql += "WHERE Id = @Id";

                using(var command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@Version", ToSqlText(_migration.Version));
                    command.Parameters.AddWithValue("@MigrationDate", ToSqlText(_migration.MigrationDate));
                    command.Parameters.AddWithValue("@ExceptionLog", ToSqlText(_migration.ExceptionLog));
                    command.Parameters.AddWithValue("@Id", ToSqlText(_migration.Id));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Null becomes an empty string, so no column receives SQL NULL from these writes.
        /// </summary>
        private static string ToSqlText(object value){
            return Convert.ToString(value);
        }

        #endregion

    }
}
