// Stands in for SQL Server: creates a SQLite database file from the library's schema.
using System;
using System.Data.SQLite;
using System.IO;
using IS.DaldeNia.DAL.Common;

namespace SqlServerStandIn
{
    /// <summary>
    /// A database file made from src/Schema.sql
    /// </summary>
    public static class StandInDatabase
    {
        /// <summary>
        /// Creates the database file anew from the schema and points DALDENIA_DB at it
        /// </summary>
        /// <param name="path">Database file</param>
        public static void Create(string path)
        {
            File.Delete(path);
            Environment.SetEnvironmentVariable(SqlServerStandInConfiguration.DatabaseVariable, path);
            string schema;
            using (var reader = new StreamReader(typeof(DataContext).Assembly.GetManifestResourceStream("Schema.sql")))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(SqlServerStandInConfiguration.ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(schema, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
