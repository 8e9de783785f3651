// Stands in for the Jet/Access OleDb provider (Mono's System.Data.OleDb is not implemented):
// OleDbCommand hands the statement to SQLite (Mono.Data.Sqlite). Only the members the host and
// the plugin call are declared. SQLite's exceptions propagate unchanged.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand
    {
        private readonly string _commandText;
        private readonly OleDbConnection _connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            _commandText = cmdText;
            _connection = connection;
        }

        public int ExecuteNonQuery()
        {
            SqliteConnection sqlite = OleDbConnection.Unwrap(_connection, "ExecuteNonQuery");
            lock (_connection.SyncRoot)
            {
                // Disposed at once, so no prepared statement outlives the call and Close can
                // always release the database file.
                using (SqliteCommand cmd = new SqliteCommand(JetSql.ToSqlite(_commandText), sqlite))
                    return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A missing table throws here, as with Jet; the callers use that as their exists check.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            SqliteConnection sqlite = OleDbConnection.Unwrap(_connection, "ExecuteReader");
            lock (_connection.SyncRoot)
            {
                SqliteCommand cmd = new SqliteCommand(JetSql.ToSqlite(_commandText), sqlite);
                try
                {
                    return new OleDbDataReader(cmd.ExecuteReader(), cmd);
                }
                catch
                {
                    cmd.Dispose();
                    throw;
                }
            }
        }
    }
}
