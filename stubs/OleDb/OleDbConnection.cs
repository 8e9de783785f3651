// Stands in for the Jet/Access OleDb provider (Mono's System.Data.OleDb is not implemented):
// OleDbConnection hands the work to SQLite (Mono.Data.Sqlite) on the file named by "Data Source=".
// Only the members the host and the plugin call are declared.
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        private readonly SqliteConnection _sqlite;

        // Serialises work on the one SQLite connection: the save timers insert on a thread-pool
        // thread while the UI thread may close the connection.
        internal readonly object SyncRoot = new object();

        /// <summary>
        /// Takes a Jet connection string, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=&lt;path&gt;".
        /// Only Data Source is used. Like OleDb, nothing is opened here.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            // Same key=value syntax as OleDb; a malformed string throws ArgumentException.
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString ?? "";
            object dataSource;
            string path = jet.TryGetValue("Data Source", out dataSource) ? Convert.ToString(dataSource, CultureInfo.InvariantCulture) : "";

            // The path is built Windows-style (StartupPath + "\\DB\\x.mdb"). MONO_IOMAP only
            // covers managed file access; SQLite opens the file itself.
            path = path.Replace('\\', '/');

            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = path;
            // Jet fails on a missing file rather than creating one. An existing zero-byte file
            // opens as an empty database.
            sqlite.FailIfMissing = true;
            _sqlite = new SqliteConnection(sqlite.ConnectionString);
        }

        public ConnectionState State
        {
            get { return _sqlite.State; }
        }

        public void Open()
        {
            lock (SyncRoot) _sqlite.Open();
        }

        public void Close()
        {
            lock (SyncRoot) _sqlite.Close();
        }

        /// <summary>
        /// Only the "Tables" collection is provided, in the OleDb column order: TABLE_CATALOG,
        /// TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE ("TABLE" for user tables, "VIEW" for views).
        /// SQLite's own sqlite_* tables are left out.
        /// </summary>
        public DataTable GetSchema(string collectionName)
        {
            if (collectionName == null)
                throw new ArgumentNullException("collectionName");
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");

            lock (SyncRoot)
            {
                if (_sqlite.State != ConnectionState.Open)
                    throw new InvalidOperationException("Invalid operation. The connection is closed.");

                DataTable table = new DataTable("Tables");
                table.Locale = CultureInfo.InvariantCulture;
                table.Columns.Add("TABLE_CATALOG", typeof(string));
                table.Columns.Add("TABLE_SCHEMA", typeof(string));
                table.Columns.Add("TABLE_NAME", typeof(string));
                table.Columns.Add("TABLE_TYPE", typeof(string));

                const string sql = "SELECT name, type FROM sqlite_master" +
                                   " WHERE type IN ('table','view') AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\'" +
                                   " ORDER BY type, name COLLATE NOCASE";
                using (SqliteCommand cmd = new SqliteCommand(sql, _sqlite))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string type = reader.GetString(1) == "view" ? "VIEW" : "TABLE";
                        table.Rows.Add(DBNull.Value, DBNull.Value, reader.GetString(0), type);
                    }
                }
                return table;
            }
        }

        // The SQLite connection behind this one, for OleDbCommand and OleDbDataAdapter. A null
        // connection gives the InvalidOperationException OleDb gives.
        internal static SqliteConnection Unwrap(OleDbConnection connection, string method)
        {
            if (connection == null)
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            return connection._sqlite;
        }
    }
}
