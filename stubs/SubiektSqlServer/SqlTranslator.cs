// Part of the stand-in for Subiekt GT's SQL Server (see Program.cs), which cannot be had on this machine.
using System.Text.RegularExpressions;

namespace SubiektSqlServer
{
    /// <summary>
    /// Turns the T-SQL the server program sends into SQLite's dialect.
    /// </summary>
    public static class SqlTranslator
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>The demo script: money columns get REAL affinity and keep "money" in their type name.</summary>
        public static string Schema(string script)
        {
            return Regex.Replace(script, @"\bmoney\b", "money_real", I);
        }

        /// <summary>The database named by a USE statement, or null for any other batch.</summary>
        public static string UseDatabase(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*use\s+\[?(\w+)\]?\s*;?\s*$", I);
            return m.Success ? m.Groups[1].Value : null;
        }

        public static string ToSqlite(string sql)
        {
            // declare @p2 money; ...; exec spSub_CenyPoziom_N @tw_id[, @kh_id|NULL], @p2 output; select @p2
            Match price = Regex.Match(sql, @"exec\s+spSub_CenyPoziom_(\d+)\s+(@\w+)\s*,\s*(?:(@\w+|NULL)\s*,\s*)?@\w+\s+output", I);
            if (price.Success)
            {
                string contractor = price.Groups[3].Success ? price.Groups[3].Value : "NULL";
                return "SELECT (SELECT cena FROM spSub_CenyPoziom WHERE poziom = " + price.Groups[1].Value
                    + " AND tw_Id = " + price.Groups[2].Value + " AND (kh_Id IS NULL OR kh_Id = " + contractor
                    + ") ORDER BY kh_Id IS NULL LIMIT 1)";
            }

            string s = Regex.Replace(sql, @"\b\w+\.dbo\.", string.Empty, I);
            s = Regex.Replace(s, @"::\s*fn_listextendedproperty\s*\([^)]*\)", "fn_listextendedproperty", I);
            s = Regex.Replace(s, @"databasepropertyex\s*\(\s*name\s*,\s*'status'\s*\)", "status", I);
            s = Regex.Replace(s, @"convert\s*\(\s*sysname\s*,\s*(\w+)\s*\)", "$1", I);
            s = Regex.Replace(s, @"\bisnull\s*\(", "ifnull(", I);
            s = Regex.Replace(s, @"'\s*\+", "' ||");
            s = Regex.Replace(s, @"\+\s*'", "|| '");
            s = Regex.Replace(s, @"\(\s*select\s+(.+?)\s+from\s+(.+?)\s+for\s+xml\s+path\s*\(\s*''\s*\)\s*\)", "(select group_concat($1, '') from $2)", I);
            Match top = Regex.Match(s, @"\bTOP\s*\(?\s*(\d+)\s*\)?", I);
            if (top.Success)
            {
                s = s.Remove(top.Index, top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            }
            return s;
        }
    }
}
