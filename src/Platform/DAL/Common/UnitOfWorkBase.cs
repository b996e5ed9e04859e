using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Unit of work over one database context: entity sets, saving and plain SQL.
    /// </summary>
    public class UnitOfWorkBase : IDisposable
    {
        /// <summary>
        /// The one format in which dates are stored and written into SQL text: ISO 8601 with a T,
        /// which SQL Server reads the same under every language and date format.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fff";

        /// <summary>
        /// Database context
        /// </summary>
        public DbContext _context;

        /// <summary>
        /// Unit of work over the given context
        /// </summary>
        /// <param name="context">Database context</param>
        public UnitOfWorkBase(DbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Entity set of the context
        /// </summary>
        public DbSet<T> DbSet<T>() where T : class
        {
            return _context.Set<T>();
        }

        /// <summary>
        /// Writes every pending change to the database
        /// </summary>
        public int SaveChanges()
        {
            return _context.SaveChanges();
        }

        /// <summary>
        /// Runs a query; each {n} placeholder becomes the parameter args[n]
        /// </summary>
        public IEnumerable<T> ExecuteQuery<T>(string sql, params object[] args)
        {
            return _context.Database.SqlQuery<T>(sql, ToParameters(args));
        }

        /// <summary>
        /// Runs a command; each {n} placeholder becomes the parameter args[n]
        /// </summary>
        public int ExecuteCommand(string sql, params object[] args)
        {
            return _context.Database.ExecuteSqlCommand(sql, ToParameters(args));
        }

        /// <summary>
        /// Returns the SQL text with each {n} placeholder replaced by args[n] written as a literal
        /// </summary>
        public string BuildQueryString(string sql, params object[] args)
        {
            return Regex.Replace(sql, @"\{(\d+)\}", m => ToLiteral(args[int.Parse(m.Groups[1].Value)]));
        }

        /// <summary>
        /// A null value becomes DBNull, so that EF accepts it as a parameter value.
        /// </summary>
        private static object[] ToParameters(object[] args)
        {
            return (args ?? new object[0]).Select(x => x ?? DBNull.Value).ToArray();
        }

        private static string ToLiteral(object value)
        {
            if (value == null)
                return "NULL";
            if (value is DateTime)
                return "'" + ((DateTime)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture) + "'";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is Enum)
                return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            if (value is IFormattable)
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Releases the context
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
