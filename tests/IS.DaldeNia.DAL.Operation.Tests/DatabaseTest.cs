using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.DaldeNia.DAL.Operation.Tests
{
    using Operation = IS.DaldeNia.Platform.Core.Data.Operation;

    /// <summary>
    /// Each test runs on a fresh stand-in database file, signed in as an inspector of
    /// inspectorate 7 in region 54.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        static DatabaseTest()
        {
            // SetConfiguration may be called only once, before Entity Framework first uses its
            // configuration, so it sits in the static constructor, which runs once before the
            // first test.
            DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
        }

        protected readonly UnitOfWork Uow;
        protected readonly Inspectorate Inspectorate;
        protected readonly Inspector Inspector;
        protected readonly OperationType OperationType;

        protected DatabaseTest()
        {
            // Create deletes the file first, so rows from an earlier test never reach the next
            // one.
            StandInDatabase.Create(Path.Combine(Path.GetTempPath(), "daldenia-test.db"));
            Uow = new UnitOfWork(false);
            Inspectorate = Save(new Inspectorate { Code = 7, RegionCode = 54 });
            Inspector = Save(new Inspector { FullName = "Ivanov", Inspectorate = Inspectorate });
            OperationType = Save(new OperationType { Name = "Registration" });
            Current.Inspector = Inspector;
            Current.Inspectorate_Id = Inspectorate.Id;
            Current.InspectorateCode = 7;
            Current.RegionCode = 54;
            Current.DelegatedInspectorIds = null;
        }

        protected T Save<T>(T entity) where T : class
        {
            // Add and SaveChanges run together, so the returned entity already has its database Id
            // and later rows can refer to it.
            Uow.DbSet<T>().Add(entity);
            Uow.SaveChanges();
            return entity;
        }

        /// <summary>
        /// An operation of this inspector with one payment charging price and paid on it
        /// </summary>
        protected T AddOperation<T>(T operation, DateTime date, decimal price = 100, decimal paid = 40, Person person = null) where T : Operation
        {
            operation.Inspector = Inspector;
            operation.OperationType = OperationType;
            operation.OperationDate = date;
            operation.Person = person;
            // A new PaidActionType row is inserted with each payment, so every operation gets its
            // own payment type.
            operation.PaidAction.Add(new PaidAction { Price = price, Paid = paid, InternalPaidActionType = new PaidActionType() });
            return Save(operation);
        }

        /// <summary>
        /// An operation type with a fixed identifier, as the code names it
        /// </summary>
        protected OperationType AddOperationType(long id, string name)
        {
            // The row is inserted with SQL so that it has exactly the given Id; Find then reads it
            // from the database, because Uow does not track it yet.
            Uow.ExecuteCommand("INSERT INTO OperationTypeSet (Id, Name) VALUES ({0}, {1})", id, name);
            return Uow.DbSet<OperationType>().Find(id);
        }

        protected int LogCount()
        {
            // Counts the rows that LogSelectDAO.WriteLog inserted during the test.
            return Uow.ExecuteQuery<int>("SELECT COUNT(*) FROM LogSelectSet").Single();
        }

        public void Dispose()
        {
            // Only Uow is released; the file stays until the next test's Create deletes it.
            Uow.Dispose();
        }
    }
}
