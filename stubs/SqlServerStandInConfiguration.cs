// Stands in for SQL Server: the Entity Framework configuration that runs the library on SQLite.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using IS.DaldeNia.Platform.DAL.Common;

namespace SqlServerStandIn
{
    /// <summary>
    /// Registers the SQLite provider, opens every named connection on the database file that
    /// DALDENIA_DB names, and rewrites the T-SQL that SQLite lacks.
    /// </summary>
    public class SqlServerStandInConfiguration : DbConfiguration, IDbConnectionFactory
    {
        /// <summary>
        /// The setting that names the database file
        /// </summary>
        public const string DatabaseVariable = "DALDENIA_DB";

        public SqlServerStandInConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDefaultConnectionFactory(this);
            AddInterceptor(new TSqlRewriter());
        }

        /// <summary>
        /// Connection to the database file; dates are stored in the format that
        /// UnitOfWorkBase.BuildQueryString writes
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(DatabaseVariable);
                if (string.IsNullOrEmpty(path))
                    throw new InvalidOperationException(DatabaseVariable + " does not name a database file.");
                return "Data Source=" + path + ";DateTimeFormat=InvariantCulture;DateTimeFormatString=" + UnitOfWorkBase.DateTimeFormat;
            }
        }

        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection(ConnectionString);
        }
    }
}
