// Stands in for the Jet/Access OleDb provider (Mono's System.Data.OleDb is not implemented):
// OleDbDataAdapter hands the select to SQLite (Mono.Data.Sqlite). Only the members the host calls
// are declared.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        private readonly string _selectCommandText;
        private readonly OleDbConnection _selectConnection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            _selectCommandText = selectCommandText;
            _selectConnection = selectConnection;
        }

        /// <summary>
        /// Fills a table named "Table" (read back as ds.Tables[0]) and returns the row count. As
        /// with any DbDataAdapter, a closed connection is opened for the fill and closed again.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            SqliteConnection sqlite = OleDbConnection.Unwrap(_selectConnection, "Fill");
            lock (_selectConnection.SyncRoot)
            {
                using (SqliteCommand cmd = new SqliteCommand(JetSql.ToSqlite(_selectCommandText), sqlite))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                    return adapter.Fill(dataSet);
            }
        }
    }
}
