// Stands in for the Jet/Access OleDb provider (Mono's System.Data.OleDb is not implemented):
// rewrites the Jet SQL that SQLite cannot read before the work is handed to SQLite.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static readonly Regex CreateTable =
            new Regex(@"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        // Jet's counter column type: "Id AUTOINCREMENT PRIMARY KEY". SQLite rejects AUTOINCREMENT
        // as a type; its form is "Id INTEGER PRIMARY KEY AUTOINCREMENT".
        private static readonly Regex AutoIncrementKey =
            new Regex(@"\bAUTOINCREMENT\s+PRIMARY\s+KEY\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// The statement as SQLite should run it. Only CREATE TABLE statements are rewritten, so
        /// text in the values of other statements is never touched. Everything else the code
        /// sends ([bracketed] names, VarChar(n), float, select/insert/drop) SQLite reads as is.
        /// </summary>
        internal static string ToSqlite(string sql)
        {
            if (sql == null || !CreateTable.IsMatch(sql))
                return sql;
            return AutoIncrementKey.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
        }
    }
}
