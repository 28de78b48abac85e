/*
 * Holds one SQLiteConnection per instance, created lazily from Resources.DBFile, and copies the
 * database, user and log paths from Resources at construction.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using Brabetia.Business.Core;

namespace Brabetia.Data.SqlLite
{
    public class SqlLiteBase
    {
        private SQLiteConnection m_dbConnection;
        public SQLiteConnection DbConnection
        {
            get
            {
                // The connection is only constructed here. Opening and closing it is left to each
                // operation in the subclasses.
                if (m_dbConnection == null)
                {
                    m_dbConnection = new SQLiteConnection("Data Source=" + Resources.DBFile + ";Version=3;");
                }
                return m_dbConnection;
            }
        }
        public string DbName
        {
            get
            {
                // Returns a fixed name that plays no part in the connection string above.
                return "Faktura.sqlite";
            }
        }
        protected static string executableLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        protected string dbLocation = Resources.DBFile;
        protected string userLocation = Resources.UserDir;
        protected string logLocation = Resources.LogDir;

    }
}
