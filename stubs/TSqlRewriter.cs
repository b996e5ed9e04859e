// Stands in for SQL Server: rewrites the T-SQL idioms of the library's SQL that SQLite lacks.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Rewrites ISNULL( to IFNULL( and TOP (n) to a trailing LIMIT n before a command runs, and
    /// hands on its rows through a SqlServerDataReader.
    /// </summary>
    public class TSqlRewriter : DbCommandInterceptor
    {
        private static readonly Regex IsNull = new Regex(@"\bISNULL\(", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bTOP\s*\(\s*(\d+)\s*\)", RegexOptions.IgnoreCase);

        private static void Rewrite(DbCommand command)
        {
            var sql = IsNull.Replace(command.CommandText, "IFNULL(");
            var top = Top.Match(sql);
            if (top.Success)
                sql = Top.Replace(sql, string.Empty, 1) + " LIMIT " + top.Groups[1].Value;
            command.CommandText = sql;
        }

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            Rewrite(command);
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            Rewrite(command);
        }

        public override void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            if (interceptionContext.Result != null)
                interceptionContext.Result = new SqlServerDataReader(interceptionContext.Result);
        }

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            Rewrite(command);
        }
    }
}
