/*
 * Reads and writes key/value rows in the Settings table through the connection inherited from
 * SqlLiteBase. Each method opens that connection and closes it again before returning. Updating a
 * key first looks it up, and inserts a new row instead when the lookup found nothing.
 */
using Brabetia.Data.SqlLite.Extensions;

namespace Brabetia.Data.SqlLite
{
    public class Settings : SqlLiteBase, Contracts.ISettings
    {
        /// <summary>
        /// Inserts a new row without checking for an existing key, so a duplicate key can produce a
        /// second row unless the table forbids it.
        /// </summary>
        public void AddToSettingsValue(string _key, string _value)
        {
            DbConnection.Open();

            using (System.Data.SQLite.SQLiteCommand c = new System.Data.SQLite.SQLiteCommand("INSERT INTO Settings (SettingsKey,SettingsValue) VALUES (@key,@value)", DbConnection))
            {
                c.Parameters.AddWithValue("@key", _key);
                c.Parameters.AddWithValue("@value", _value);
                c.ExecuteNonQuery();
            }

            DbConnection.Close();
        }

        /// <summary>
        /// Returns a new entity even when no row matches, with its fields left at their initial
        /// values. When several rows match, the loop overwrites the fields each time, so the last
        /// row read wins.
        /// </summary>
        public Entity.Settings GetSettingsValue(string _settingsKey)
        {
            Entity.Settings _settings = new Entity.Settings();
            DbConnection.Open();

            using (System.Data.SQLite.SQLiteCommand c = new System.Data.SQLite.SQLiteCommand("SELECT * FROM Settings WHERE SettingsKey=@key", DbConnection))
            {
                c.Parameters.AddWithValue("@key", _settingsKey);
                using (System.Data.SQLite.SQLiteDataReader reader = c.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        _settings.ConfigCollectionId = reader["ConfigCollectionId"].ToString();
                        _settings.SettingsKey = reader["SettingsKey"].ToString();
                        _settings.SettingsGroup = reader["SettingsGroup"].ToString();
                        _settings.SettingsValue = reader["SettingsValue"].ToString();
                        _settings.SettingsDescription = reader["SettingsDescription"].ToString();

                    }
                }
            }

            DbConnection.Close();
            return _settings;
        }

        /// <summary>
        /// Upserts a setting by calling GetSettingsValue and then, depending on the result, either
        /// AddToSettingsValue or an UPDATE.
        /// </summary>
        public void UpdateSettingsValue(string _key, string value)
        {
            // A null SettingsKey means GetSettingsValue read no row. By this point that call has
            // already closed the connection, so the next Open starts from a closed state.
            if (GetSettingsValue(_key).SettingsKey == null)
            {
                AddToSettingsValue(_key, value);
                return;
            }
            DbConnection.Open();
            // The finally block closes the connection even when the UPDATE throws.
            try
            {
                using (System.Data.SQLite.SQLiteCommand c = new System.Data.SQLite.SQLiteCommand("UPDATE Settings SET SettingsValue = @value WHERE SettingsKey = @key", DbConnection))
                {
                    c.Parameters.AddWithValue("@value", value);
                    c.Parameters.AddWithValue("@key", _key);
                    c.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }
    }
}
