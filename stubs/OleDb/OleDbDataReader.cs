// Stands in for the Jet/Access OleDb provider (Mono's System.Data.OleDb is not implemented):
// OleDbDataReader wraps the SQLite (Mono.Data.Sqlite) reader. Only Close is called by the host
// and the plugin, so only Close is declared.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader
    {
        private SqliteDataReader _reader;
        private SqliteCommand _command;

        internal OleDbDataReader(SqliteDataReader reader, SqliteCommand command)
        {
            _reader = reader;
            _command = command;
        }

        /// <summary>Closes the reader and releases its statement. A second call does nothing.</summary>
        public void Close()
        {
            try
            {
                if (_reader != null)
                    _reader.Close();
            }
            finally
            {
                _reader = null;
                if (_command != null)
                    _command.Dispose();
                _command = null;
            }
        }
    }
}
