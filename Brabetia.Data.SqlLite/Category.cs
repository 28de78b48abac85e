/*
 * Stores and reads Category rows, each of which is a simple Id and Value pair. Every method opens
 * the inherited DbConnection, runs one command, and closes the connection in a finally block so it
 * is closed even when the command throws. Rows are mapped by the ToCategoryEntity reader
 * extension.
 */
using System.Collections.Generic;
using System.Text;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;

using Entity = Brabetia.Data.Entity;

using System.Data.SQLite;

namespace Brabetia.Data.SqlLite
{
    public class Category : SqlLiteBase, ICategory
    {
        /// <summary>
        /// Interpolation stores a null Id or Value as an empty string. A null _category itself
        /// throws before any insert.
        /// </summary>
        public void AddToCategoryTable(Entity.Category _category)
        {
            DbConnection.Open();
            try
            {
                var sql = new StringBuilder();
                sql.Append("INSERT INTO Category (Id,Value) ");
                sql.Append("VALUES (@Id, @Value)");
                using (var command = new SQLiteCommand(sql.ToString(), DbConnection))
                {
                    command.Parameters.AddWithValue("@Id", $"{_category.Id}");
                    command.Parameters.AddWithValue("@Value", $"{_category.Value}");
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Loads every category with no filter or ordering. The result is an empty list when the
        /// table has no rows.
        /// </summary>
        public List<Entity.Category> GetAll()
        {
            List<Entity.Category> listOfCategory = new List<Entity.Category>();
            DbConnection.Open();
            try
            {
                using (var command = new SQLiteCommand(
                        "SELECT * FROM Category", DbConnection))
                {
                    using (var sqLiteDataReader = command.ExecuteReader())
                    {
                        while (sqLiteDataReader.Read())
                        {
                            listOfCategory.Add(sqLiteDataReader.ToCategoryEntity());
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return listOfCategory;
        }

        /// <summary>
        /// Returns an empty Category when nothing matches, so the caller cannot tell "not found"
        /// from a blank row by null. With duplicate Ids, the last row read is returned.
        /// </summary>
        public Entity.Category GetCategoryById(string categoryID)
        {
            Entity.Category currentCategory = new Entity.Category();
            DbConnection.Open();
            try
            {
                using (var command = new SQLiteCommand(
                        "SELECT * FROM Category WHERE Id = @Id;", DbConnection))
                {
                    // A null id is bound as an empty string, which matches only categories stored
                    // with an empty Id.
                    command.Parameters.AddWithValue("@Id", categoryID ?? string.Empty);
                    using (var sqLiteDataReader = command.ExecuteReader())
                    {
                        while (sqLiteDataReader.Read())
                        {
                            currentCategory = sqLiteDataReader.ToCategoryEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return currentCategory;
        }
    }
}
