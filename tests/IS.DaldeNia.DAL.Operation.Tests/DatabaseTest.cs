using System;
using System.Data.Entity;
using System.IO;
using IS.DaldeNia.DAL.Common;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.DaldeNia.DAL.Operation.Tests
{
    /// <summary>
    /// Each test runs on a fresh stand-in database file through a unit of work.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        static DatabaseTest()
        {
            DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
        }

        protected readonly UnitOfWork Uow;

        protected DatabaseTest()
        {
            StandInDatabase.Create(Path.Combine(Path.GetTempPath(), "daldenia-test.db"));
            Uow = new UnitOfWork(false);
        }

        protected T Save<T>(T entity) where T : class
        {
            Uow.DbSet<T>().Add(entity);
            Uow.SaveChanges();
            return entity;
        }

        public void Dispose()
        {
            Uow.Dispose();
        }
    }
}
