using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using SqlServerStandIn;

// The calling application's part: the database, the signed-in inspector, a few rows.
DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
StandInDatabase.Create(Path.Combine(Path.GetTempPath(), "daldenia-example.db"));

using var unitOfWork = new UnitOfWork(false);
var inspectorate = unitOfWork.DbSet<Inspectorate>().Add(new Inspectorate { Code = 7, RegionCode = 54 });
var inspector = unitOfWork.DbSet<Inspector>().Add(new Inspector { FullName = "Ivanov", Inspectorate = inspectorate });
var colleague = unitOfWork.DbSet<Inspector>().Add(new Inspector { FullName = "Petrov", Inspectorate = inspectorate });
var person = unitOfWork.DbSet<Person>().Add(new Person { PersonNumber = 1001 });
var registration = unitOfWork.DbSet<OperationType>().Add(new OperationType { Name = "Registration" });
unitOfWork.SaveChanges();
// SaveChanges comes first so that inspectorate.Id holds its database key when copied into Current.
Current.Inspector = inspector;
Current.Inspectorate_Id = inspectorate.Id;
Current.InspectorateCode = inspectorate.Code;
Current.RegionCode = (byte)inspectorate.RegionCode;

var operationDAO = new OperationDAO(unitOfWork);
// Two operations: on 10.11 charged 500 and paid 500, on 20.11 charged 1200 and paid 300.
foreach (var (day, price, paid) in new[] { (10, 500m, 500m), (20, 1200m, 300m) })
{
    var operation = new IS.DaldeNia.Platform.Core.Data.Operation { Inspector = inspector, OperationType = registration, Person = person, OperationDate = new DateTime(2026, 11, day) };
    operation.PaidAction.Add(new PaidAction { Price = price, Paid = paid });
    operationDAO.Save(operation, null, null);
}
unitOfWork.DbSet<Notification>().Add(new Notification { Inspector_Id = inspector.Id, Inspectorate_Id = inspectorate.Id, InspectorSent_Id = colleague.Id, CreationDate = DateTime.Now });
new WorkOnLineDAO(unitOfWork).Add(new WorkOnLine { Number = 5400700000041, OperationDate = DateTime.Today, Inspector = inspector });
unitOfWork.SaveChanges();

// What the DAOs give back.
var read = new OperationDAO(new UnitOfWork(false)).GetById(1);
// A new UnitOfWork opens its own DataContext, so this reads the saved operation from the database
// rather than the objects tracked above.
Console.WriteLine($"Operation 1 of {read.OperationDate:dd.MM.yyyy}: {read.PaidAction.Count} payment(s), charged {read.PaidAction.Sum(x => x.Price):0.00}");

var operationViewDAO = new OperationViewDAO(unitOfWork);
// Of the two operations, only the one of 20.11 falls between the dates passed.
foreach (var cost in operationViewDAO.GetOperationCosts(null, 1001, new DateTime(2026, 11, 15), new DateTime(2026, 11, 30)))
    Console.WriteLine($"Person 1001, {cost.OperationDate:dd.MM.yyyy} {cost.OperationTypeName}: charged {cost.Price:0.00}, paid {cost.Paid:0.00}");
// The operation of 10.11, charged 500, is the only one dated before 15.11.
Console.WriteLine($"Person 1001, charged before 15.11.2026: {operationViewDAO.GetSumBeforePeriod(null, 1001, new DateTime(2026, 11, 15)):0.00}");

Console.WriteLine($"Next work-on-line number: {new WorkOnLineDAO(unitOfWork).GetNextNumber()}");
Console.WriteLine($"Unread notifications: {new RegisterNotificationViewDAO(unitOfWork).GetUnreadRegisterNotification().Count}");
