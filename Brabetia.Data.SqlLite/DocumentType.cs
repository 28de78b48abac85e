using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Brabetia.Data.SqlLite
{
    public class DocumentType : SqlLiteBase, IDocumentType
    {
        /// <summary>
        /// A null Id or Value is stored as an empty string. Existing Ids are not checked, so the
        /// same Id can be inserted twice.
        /// </summary>
        public void AddToDocumentTypeTable(Entity.DocumentType _documentType)
        {

            DbConnection.Open();
            try
            {
                var queryString = "INSERT INTO DocumentType (Id,Value) ";
                var queryStringValues = "VALUES (@id, @value)";

                queryString += queryStringValues;

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.Parameters.AddWithValue("@id", _documentType.Id ?? string.Empty);
                    command.Parameters.AddWithValue("@value", _documentType.Value ?? string.Empty);
                    command.ExecuteNonQuery();

                }
            }
            finally
            {
                DbConnection.Close();
            }

        }

        /// <summary>
        /// Returns an empty list when the table has no rows.
        /// </summary>
        public List<Entity.DocumentType> GetAll()
        {
            var documentTypes = new List<Entity.DocumentType>();
            DbConnection.Open();
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM DocumentType", DbConnection))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        documentTypes.Add(reader.ToDocumentTypeEntity());
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return documentTypes;
        }

        /// <summary>
        /// When no row matches, returns a new empty Entity.DocumentType rather than null. If
        /// several rows share the Id, the last one read is returned, because each pass of the loop
        /// overwrites documentType.
        /// </summary>
        public Entity.DocumentType GetDocumentTypeById(string _documentTypeId)
        {
            var documentType = new Entity.DocumentType();
            DbConnection.Open();
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM DocumentType WHERE Id = @id;", DbConnection))
                {
                    cmd.Parameters.AddWithValue("@id", _documentTypeId ?? string.Empty);

                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            documentType = reader.ToDocumentTypeEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return documentType;
        }
    }
}
