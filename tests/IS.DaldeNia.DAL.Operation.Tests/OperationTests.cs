/*
 * Tests of the operation data access objects on the fresh database that DatabaseTest builds for
 * each test. Each test seeds rows with Save, AddOperation or AddOperationType, then calls a DAO
 * and checks counts, sums, ordering or the exception thrown. Reads that must come from the
 * database open a separate UnitOfWork, so entities that Uow still tracks cannot stand in for what
 * the DAO loads. Several tests pick fixed operation type Ids with AddOperationType, because the
 * DAOs choose rows by those Ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using Xunit;

namespace IS.DaldeNia.DAL.Operation.Tests
{
    using Operation = IS.DaldeNia.Platform.Core.Data.Operation;
    using SpecialDocument = IS.DaldeNia.Platform.Core.Data.SpecialDocument;

    public class OperationTests : DatabaseTest
    {
        [Fact]
        public void ActionTypeOfDocumentKind()
        {
            // The static mappings need no database; each asserts the action type that one document
            // kind or checkup case maps to.
            Assert.Equal(PlatformActionTypeConsts.IssuePsm, ActionTypeDAO.GetActionTypeId(PlatformSpecialDocumentTypeConsts.Psm));
            Assert.Equal(PlatformActionTypeConsts.IssueCheckupNewTechnic, ActionTypeDAO.GetActionTypeForCheckupId(PlatformSpecialDocumentTypeConsts.Checkup, true));
            Assert.Equal(PlatformActionTypeConsts.ActCheckup, ActionTypeDAO.GetActionTypeForCheckupId(PlatformSpecialDocumentTypeConsts.ActCheckup, false));
            Assert.Equal(PlatformActionTypeConsts.IssueCheckupForTrailerNewTechnic, ActionTypeDAO.GetActionTypeForTrailerCheckupId(true));
            Assert.Equal(PlatformActionTypeConsts.ReIssueGrz, ActionTypeDAO.GetActionTypeReissueGRZ());

            var actionType = new ActionType();
            actionType.PaidActionType.Add(new PaidActionType());
            Save(actionType);
            ActionType read;
            // A new unit of work starts with an empty tracker, so the single PaidActionType must
            // be loaded by GetById itself and not taken from Uow.
            using (var uow = new UnitOfWork(false))
                read = new ActionTypeDAO(uow).GetById(actionType.Id);
            Assert.Single(read.PaidActionType);
        }

        [Fact]
        public void ActionTypeIdRules()
        {
            Assert.Equal(PlatformActionTypeConsts.Protocol, ActionTypeDAO.GetActionTypeId(PlatformSpecialDocumentTypeConsts.ProtocolJuridical));
            Assert.Equal(PlatformActionTypeConsts.IssueDuplicateSvrAttraction, ActionTypeDAO.GetActionTypeId(PlatformSpecialDocumentTypeConsts.Drat));
            // These document kinds map to no action type, so null comes back instead of an
            // exception.
            foreach (var kind in new[] { PlatformSpecialDocumentTypeConsts.CertificateAboutOperationBan, PlatformSpecialDocumentTypeConsts.CertificateAboutProcess,
                PlatformSpecialDocumentTypeConsts.Prescription, PlatformSpecialDocumentTypeConsts.LaminatingBag })
                Assert.Null(ActionTypeDAO.GetActionTypeId(kind));
            // An unknown kind such as -1 throws, and so does Psm passed to the checkup mapping,
            // since it is not a checkup kind.
            Assert.Throws<NotSupportedException>(() => ActionTypeDAO.GetActionTypeId(-1));
            Assert.Throws<NotSupportedException>(() => ActionTypeDAO.GetActionTypeForCheckupId(PlatformSpecialDocumentTypeConsts.Psm, true));
        }

        /// <summary>
        /// Reduces each payment type that GetPaymentsBySpecialDocument returns to its
        /// ActionType_Id; param is JSON text of flags and may be null.
        /// </summary>
        private List<long?> PaymentsOf(long specialDocumentType_Id, string param, long? operationType_Id = null)
        {
            return new OperationWebDAO(Uow).GetPaymentsBySpecialDocument(specialDocumentType_Id, param, operationType_Id).Select(x => x.ActionType_Id).ToList();
        }

        [Fact]
        public void PaymentTypesOfDocumentKind()
        {
            Save(new PaidActionType { ActionType_Id = PlatformActionTypeConsts.IssueCheckupForTrailerNewTechnic });
            Save(new PaidActionType { ActionType_Id = PlatformActionTypeConsts.IssueCheckupForTrailerNewTechnic });
            // With both flags true the trailer new-technic action type is chosen, and both of its
            // rows come back, so the call returns every payment type of that action type, not just
            // the first.
            Assert.Equal(2, PaymentsOf(PlatformSpecialDocumentTypeConsts.Checkup, "{\"isTrailer\":\"true\",\"IsNewTechnic\":\"true\"}").Count);
        }

        [Fact]
        public void PaymentTypeBranches()
        {
            // One payment type per action type, so each Single below shows which branch the flags
            // and operation type chose.
            foreach (var actionType in new[] { PlatformActionTypeConsts.IssueCheckupForTrailer, PlatformActionTypeConsts.IssueCheckupNewTechnic, PlatformActionTypeConsts.IssueCheckup,
                PlatformActionTypeConsts.ActCheckupNewTechnic, PlatformActionTypeConsts.MortgageOneCarOperation, PlatformActionTypeConsts.IssueMortgageOneCar,
                PlatformActionTypeConsts.MortgageGroupOperation, PlatformActionTypeConsts.IssueMortgageGroup, PlatformActionTypeConsts.IssueSvr })
                Save(new PaidActionType { ActionType_Id = actionType });

            Assert.Equal(PlatformActionTypeConsts.IssueCheckupForTrailer, PaymentsOf(PlatformSpecialDocumentTypeConsts.Checkup, "{\"isTrailer\":\"true\"}").Single());
            Assert.Equal(PlatformActionTypeConsts.IssueCheckupNewTechnic, PaymentsOf(PlatformSpecialDocumentTypeConsts.Checkup, "{\"IsNewTechnic\":\"true\"}").Single());
            // With neither flag set, the checkup falls back to the plain IssueCheckup type.
            Assert.Equal(PlatformActionTypeConsts.IssueCheckup, PaymentsOf(PlatformSpecialDocumentTypeConsts.Checkup, "{}").Single());
            Assert.Equal(PlatformActionTypeConsts.ActCheckupNewTechnic, PaymentsOf(PlatformSpecialDocumentTypeConsts.ActCheckup, "{\"IsNewTechnic\":\"true\"}").Single());
            // For mortgage documents the operation type decides: MortgageOperation, 33, 34 and 5
            // each give one action type, while 14 with a group mortgage gives none.
            Assert.Equal(PlatformActionTypeConsts.MortgageOneCarOperation, PaymentsOf(PlatformSpecialDocumentTypeConsts.MortgageOneCar, null, PlatformOperationTypeConsts.MortgageOperation).Single());
            Assert.Equal(PlatformActionTypeConsts.IssueMortgageOneCar, PaymentsOf(PlatformSpecialDocumentTypeConsts.MortgageOneCar, null, 33).Single());
            Assert.Equal(PlatformActionTypeConsts.MortgageGroupOperation, PaymentsOf(PlatformSpecialDocumentTypeConsts.MortgageGroup, null, 34).Single());
            Assert.Equal(PlatformActionTypeConsts.IssueMortgageGroup, PaymentsOf(PlatformSpecialDocumentTypeConsts.MortgageGroup, null, 5).Single());
            Assert.Empty(PaymentsOf(PlatformSpecialDocumentTypeConsts.MortgageGroup, null, 14));
            Assert.Equal(PlatformActionTypeConsts.IssueSvr, PaymentsOf(PlatformSpecialDocumentTypeConsts.Svr, null).Single());
            // Prescription has no action type (see ActionTypeIdRules), so no payment type is
            // returned.
            Assert.Empty(PaymentsOf(PlatformSpecialDocumentTypeConsts.Prescription, null));
        }

        [Fact]
        public void ReadOperation()
        {
            // Dated 2026-03-01 with the default payment of price 100 and paid 40.
            var operation = AddOperation(new Operation { EPGUStatement_Id = "pgu-1" }, new DateTime(2026, 3, 1));
            operation.OperationSpecialDocument.Add(new OperationSpecialDocument());
            var deregistrationType = AddOperationType(14, "Deregistration");
            var deregistration = AddOperation(new Operation { EPGUStatement_Id = "pgu-2" }, new DateTime(2026, 3, 2));
            deregistration.OperationType = deregistrationType;
            // One SaveChanges stores both the special document link added to the tracked operation
            // and the changed type of the second operation.
            Uow.SaveChanges();

            using (var uow = new UnitOfWork(false))
                Assert.Equal(100m, new OperationDAO(uow).GetById(operation.Id).PaidAction.Single().Price);
            using (var uow = new UnitOfWork(false))
            {
                var read = new OperationDAO(uow).GetByEPGUStatementId("pgu-1");
                Assert.Equal(operation.Id, read.Id);
                Assert.Single(read.OperationSpecialDocument);
                Assert.Single(read.PaidAction);
            }
            using (var uow = new UnitOfWork(false))
            {
                // Only the operation whose type has Id 14 is found as a deregistration; pgu-1 has
                // the seeded Registration type and gives null.
                Assert.Null(new OperationDAO(uow).GetDeregistrationByEPGUStatementId("pgu-1"));
                Assert.Equal(deregistration.Id, new OperationDAO(uow).GetDeregistrationByEPGUStatementId("pgu-2").Id);
            }
            using (var uow = new UnitOfWork(false))
                Assert.Equal("Ivanov", new OperationWebDAO(uow).GetByIdParentType(operation.Id).Inspector.FullName);
            // A missing Id makes GetById throw ApplicationException rather than return null.
            Assert.Throws<ApplicationException>(() => new OperationDAO(Uow).GetById(-1));
        }

        [Fact]
        public void SaveLinksPaymentCharge()
        {
            var first = Save(new GISGMPCharge());
            var second = Save(new GISGMPCharge());
            // The last two arguments are the charge to link and an earlier charge; with no earlier
            // charge, only first gets the operation's Id.
            var operation = new OperationDAO(Uow).Save(new Operation { Inspector = Inspector, OperationType = OperationType, OperationDate = DateTime.Today }, first.Id, null);
            Assert.Equal(operation.Id, first.Operation_Id);

            // Passing first as the earlier charge moves the link: first is cleared and second now
            // points to the operation, as the fresh unit of work below shows.
            new OperationDAO(Uow).Save(operation, second.Id, first.Id);
            using (var uow = new UnitOfWork(false))
            {
                Assert.Null(uow.DbSet<GISGMPCharge>().Find(first.Id).Operation_Id);
                Assert.Equal(operation.Id, uow.DbSet<GISGMPCharge>().Find(second.Id).Operation_Id);
            }

            // The waybill DAO links first again, this time to the waybill's Id.
            var waybill = new TradingOrganizationIssueWaybillDAO(Uow).Save(new TradingOrganizationIssueWaybill { Inspector = Inspector, OperationType = OperationType }, first.Id, null);
            Assert.Equal(waybill.Id, first.Operation_Id);
            // A charge Id with no row makes Save throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new OperationDAO(Uow).Save(operation, -1, null));
        }

        [Fact]
        public void DeleteOperation()
        {
            // This operation is kept for the second half of the test.
            var read = AddOperation(new Operation(), DateTime.Today);
            var operation = AddOperation(new Operation(), DateTime.Today);
            operation.OperationSpecialDocument.Add(new OperationSpecialDocument());
            // The charge refers to the operation only through Operation_Id, and a photocopy row is
            // added with SQL.
            var charge = Save(new GISGMPCharge { Operation_Id = operation.Id });
            Uow.ExecuteCommand("INSERT INTO PhotocopySet (Operation_Id) VALUES ({0})", operation.Id);

            using (var uow = new UnitOfWork(false))
                new OperationDAO(uow).Delete(operation.Id);
            using (var uow = new UnitOfWork(false))
            {
                // After Delete the operation, its special document link and its photocopy are
                // gone, while the charge stays with Operation_Id cleared. The whole-set checks
                // hold because no other operation has such rows.
                Assert.Null(uow.DbSet<Operation>().Find(operation.Id));
                Assert.Empty(uow.DbSet<OperationSpecialDocument>());
                Assert.Null(uow.DbSet<GISGMPCharge>().Find(charge.Id).Operation_Id);
                Assert.Equal(0, uow.ExecuteQuery<int>("SELECT COUNT(*) FROM PhotocopySet").Single());
            }

            // An operation read first in the same unit of work is deleted too
            using (var uow = new UnitOfWork(false))
            {
                var dao = new OperationDAO(uow);
                // GetById loads the operation into this unit of work, so Delete runs while the
                // entity is already tracked.
                dao.GetById(read.Id);
                dao.Delete(read.Id);
            }
            using (var uow = new UnitOfWork(false))
                Assert.Null(uow.DbSet<Operation>().Find(read.Id));
        }

        [Fact]
        public void ExamCounts()
        {
            var exam = AddOperationType(PlatformOperationTypeConsts.Exam, "Exam");
            var otherInspectorate = Save(new Inspectorate { Code = 8, RegionCode = 54 });
            var otherInspector = Save(new Inspector { Inspectorate = otherInspectorate });
            var day = new DateTime(2026, 4, 10);
            // 23:00 on the same day still counts, so the period day to day covers the whole day.
            Save(new Operation { Inspector = Inspector, OperationType = exam, OperationDate = day.AddHours(23) });
            Save(new Operation { Inspector = otherInspector, OperationType = exam, OperationDate = day });
            Save(new Operation { Inspector = Inspector, OperationType = OperationType, OperationDate = day });
            // The other inspectorate's exam, the non-exam operation and the exam on the next day
            // test each filter in turn.
            Save(new Operation { Inspector = Inspector, OperationType = exam, OperationDate = day.AddDays(1) });

            var dao = new OperationDAO(Uow);
            Assert.Single(dao.GetCountOperationOnType(Inspectorate.Id, day, day));
            // With the inspectorate filter one entry remains; with null both inspectorates' exams
            // on the day give two.
            Assert.Equal(2, dao.GetCountOperationOnType(null, day, day).Count);
        }

        [Fact]
        public void EcisExports()
        {
            var dao = new EcisExportDAO(Uow);
            // Create and Update only stage changes; each needs SaveChanges before the rows reach
            // the database.
            dao.Create(5, Inspector.Id, "a.xml");
            Uow.SaveChanges();
            // Update finds the export by operation Id 5 and replaces its inspector and file name.
            dao.Update(5, 9, "b.xml");
            Uow.SaveChanges();
            using (var uow = new UnitOfWork(false))
            {
                var export = new EcisExportDAO(uow).GetByOperationId(5);
                Assert.Equal("b.xml", export.FileName);
                Assert.Equal(9, export.Inspector_Id);
                Assert.Null(new EcisExportDAO(uow).GetByOperationId(6));
            }
            // True when any listed operation Id has an export; an empty array gives false.
            Assert.True(dao.FindByOperationId(new long[] { 4, 5 }));
            Assert.False(dao.FindByOperationId(new long[] { 4 }));
            Assert.False(dao.FindByOperationId(new long[0]));
        }

        [Fact]
        public void PersonOperationsAndBalance()
        {
            var person = Save(new Person { PersonNumber = 777, Inspectorate_Id = Inspectorate.Id });
            // Person 777 has the January operation (price 50, paid 50) and the February 10 one
            // (price 100, paid 40); the February 11 one (price 30, paid 0) has no person.
            var old = AddOperation(new Operation { EPGUStatement_Id = "pgu-7" }, new DateTime(2026, 1, 10), 50, 50, person);
            AddOperation(new Operation(), new DateTime(2026, 2, 10), 100, 40, person);
            AddOperation(new Operation(), new DateTime(2026, 2, 11), 30, 0);
            var dao = new OperationViewDAO(Uow);

            Assert.Equal(2, dao.Get(777).Count);
            // From 1 to 10 February only the February 10 operation of person 777 lies in the
            // period, so the one cost row has paid 40.
            var costs = dao.GetOperationCosts(Inspectorate.Id, 777, new DateTime(2026, 2, 1), new DateTime(2026, 2, 10));
            Assert.Equal(40m, costs.Single().Paid);
            // The end date is written as the last millisecond of 10 February that SQL Server
            // datetime keeps, in the quoted format of UnitOfWorkBase.DateTimeFormat.
            Assert.Contains("'2026-02-10T23:59:59.997'", dao.GetQueryGetOperationCosts(null, 777, new DateTime(2026, 2, 1), new DateTime(2026, 2, 10)));
            // Before 1 February only the January operation counts, and its price and paid are both
            // 50.
            Assert.Equal(50m, dao.GetSumBeforePeriod(Inspectorate.Id, 777, new DateTime(2026, 2, 1)));
            // Before 10 January gives 0, so an operation dated on the start date is not counted in
            // the earlier sum.
            Assert.Equal(0m, dao.GetSumBeforePeriod(null, 777, new DateTime(2026, 1, 10)));
            Assert.Equal(new DateTime(2026, 1, 10), dao.GetByIdOrNull(old.Id).OperationDate);
            Assert.Null(dao.GetByIdOrNull(-1));
            Assert.Equal(new DateTime(2026, 2, 11), dao.GetRange(new DateTime(2026, 2, 10), new DateTime(2026, 2, 11)).Single().OperationDate);
            Assert.Equal(old.Id, dao.GetOperationIdByPguId("pgu-7"));
            Assert.Null(dao.GetOperationIdByPguId("none"));
        }

        [Fact]
        public void GisGmpAndOtherInspectorateLists()
        {
            var fines = AddOperationType(35, "Fine");
            var otherInspectorate = Save(new Inspectorate { Code = 8, RegionCode = 54 });
            var person = Save(new Person { PersonNumber = 1, Inspectorate_Id = otherInspectorate.Id });
            // The fine is made by this inspectorate's inspector but for a person of the other
            // inspectorate, and its type is changed to the fixed Id 35.
            var fine = AddOperation(new Operation(), new DateTime(2026, 5, 5), person: person);
            fine.OperationType = fines;
            Uow.SaveChanges();
            AddOperation(new Operation(), new DateTime(2026, 5, 6));
            var dao = new OperationViewDAO(Uow);

            // Both May operations of this inspectorate fall in the period when the last argument
            // is false.
            Assert.Equal(2, dao.GetForGISGMP(Inspectorate, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31), false).Count);
            // With no period and true, only the operation of type 35 is returned.
            Assert.Equal("Fine", dao.GetForGISGMP(null, null, null, true).Single().OperationTypeName);
            // The other inspectorate's list holds the fine, because its person belongs there.
            Assert.Single(dao.GetOtherInspector(otherInspectorate, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)));
            Assert.Empty(dao.GetOtherInspector(Inspectorate, null, null));
            // An unsaved inspectorate with code 0 still finds the fine in the period.
            Assert.Single(dao.GetOtherInspector(new Inspectorate { Code = 0 }, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)));
            // Five rows, one for each of the two GetForGISGMP and three GetOtherInspector calls
            // above.
            Assert.Equal(5, LogCount());
        }

        [Fact]
        public void OperationRegisterPages()
        {
            var person = Save(new Person { PersonNumber = 9 });
            // Days 1 to 5 of June give prices 10 to 50 and paid 1 to 5; only days 1 to 4 belong to
            // person 9.
            var operations = Enumerable.Range(1, 5).Select(day => AddOperation(new Operation(), new DateTime(2026, 6, day), 10 * day, day, day <= 4 ? person : null)).ToList();
            var dao = new OperationViewWebDAO(Uow);

            int count;
            // Person 9's prices are 10, 20, 30 and 40; the condition " AND Price > 10" leaves 3
            // rows, sorted down to 40, 30, 20, and start 1 with limit 2 skips 40 and returns 30
            // and 20.
            var page = dao.GetWithPaging(9, 1, 2, "OperationDate DESC", " AND Price > 10", out count);
            Assert.Equal(3, count);
            Assert.Equal(new[] { 30m, 20m }, page.Select(x => x.Price.Value));

            IS.DaldeNia.Platform.DAL.Common.ITotalCounter totals;
            var register = (IS.DaldeNia.Platform.DAL.Common.IAbstractWebRegisterDAO<OperationView>)dao;
            // From 2 to 4 June three operations match: Price 20+30+40=90, Paid 2+3+4=9, RestWeb
            // 90-9=81, and the page of two holds the first two dates.
            page = register.GetWithPaging(Inspectorate.Id, new DateTime(2026, 6, 2), new DateTime(2026, 6, 4), 0, 2, null, null, out totals);
            var sums = (OperationTotalCounter)totals;
            Assert.Equal(3, sums.Count);
            Assert.Equal(90m, sums.Price);
            Assert.Equal(9m, sums.Paid);
            Assert.Equal(81m, sums.RestWeb);
            Assert.Equal(new[] { new DateTime(2026, 6, 2), new DateTime(2026, 6, 3) }, page.Select(x => x.OperationDate));

            // Only the day-3 operation is in the selected list, so of the page's two rows it alone
            // is marked IsChecked.
            page = register.GetWithPaging(Inspectorate.Id, new DateTime(2026, 6, 2), new DateTime(2026, 6, 4), 0, 2, null, null, out count, new List<long> { operations[2].Id });
            Assert.Equal(3, count);
            Assert.Equal(new long?[] { operations[1].Id, operations[2].Id }, page.Select(x => x.Id));
            Assert.Equal(new bool?[] { false, true }, page.Select(x => x.IsChecked));
        }

        [Fact]
        public void OperationDocuments()
        {
            var subtype = Save(new SpecialDocumentSubtype { SpecialDocumentType_Id = 3 });
            var waybill = Save(new ReceiptInvoiceWaybill { Inspector = Inspector });
            // The form's block belongs to a waybill of Inspector, whose inspectorate has code 7 in
            // region 54, and its subtype is of document type 3.
            var block = Save(new SpecialDocumentBlock { Serie = "AA", Subtype = subtype, ReceiptInvoiceWaybill = waybill });
            var operation = AddOperation(new Operation(), DateTime.Today);
            var form = Save(new SpecialDocument { Number = 12, SpecialDocumentBlock = block });
            operation.OperationSpecialDocument.Add(new OperationSpecialDocument { SpecialDocument = form });
            // A second link with no form, so the operation has two links in all.
            operation.OperationSpecialDocument.Add(new OperationSpecialDocument());
            Uow.SaveChanges();

            using (var uow = new UnitOfWork(false))
            {
                var dao = new OperationSpecialDocumentDAO(uow);
                Assert.Equal(2, dao.Load(operation.Id).Count);
                Assert.Equal(2, dao.GetByOperationId(operation.Id).Count);
                // Only the link to the form of type 3 is found for region 54 and code 7; code 8
                // finds nothing.
                Assert.Equal(12, dao.GetAll(54, 7, new List<long> { 3 }).Single().SpecialDocument.Number);
                Assert.Empty(dao.GetAll(54, 8, new List<long> { 3 }));
                // The delete is staged and takes effect with SaveChanges on this unit of work.
                dao.DeleteBySpecialDocumentId(form.Id);
                uow.SaveChanges();
            }
            using (var uow = new UnitOfWork(false))
                Assert.Single(new OperationSpecialDocumentDAO(uow).GetByOperationId(operation.Id));
        }

        [Fact]
        public void OperationTypes()
        {
            Save(new OperationType { Name = "Checkup" });
            var operation = AddOperation(new Operation(), DateTime.Today);
            var dao = new OperationTypeDAO(Uow);
            Assert.Equal("Registration", dao.GetTypeByOperation(operation.Id).Name);
            // A missing operation gives null here, unlike OperationDAO.GetById, which throws.
            Assert.Null(dao.GetTypeByOperation(-1));
            // Checkup was saved after Registration, so its coming first shows GetAll orders by
            // name.
            Assert.Equal(new[] { "Checkup", "Registration" }, dao.GetAll().Select(x => x.Name));
        }

        [Fact]
        public void Discounts()
        {
            var group = Save(new PaymentGroup());
            var discount = Save(new PercentDiscountType { PaymentGroup = group, OperationType = OperationType, PercentDiscount = 50 });
            Save(new PercentDiscountType { PaymentGroup = group, OperationType = OperationType, PercentDiscount = 30 });
            // This discount has no operation type and is not returned by the calls below.
            Save(new PercentDiscountType { PaymentGroup = group, PercentDiscount = 70 });
            var dao = new PercentDiscountTypeDAO(Uow);
            // Load must run before Get and GetById.
            dao.Load();

            // Besides the two discounts of the operation type, a "100%" entry comes back, and it
            // is the only entry for a type with no discounts.
            Assert.Equal(new[] { "100%", "30%", "50%" }, dao.Get(group.Id, OperationType.Id));
            Assert.Equal(new[] { "100%" }, dao.Get(group.Id, -1));
            Assert.Equal(50, dao.GetById(discount.Id).PercentDiscount);
            // A missing Id throws ApplicationException.
            Assert.Throws<ApplicationException>(() => dao.GetById(-1));
        }

        [Fact]
        public void SubmittedDocumentTypes()
        {
            Save(new SubmittedDocumentType { Name = "Passport" });
            Save(new SubmittedDocumentType { Name = "Application" });
            new SubmittedDocumentTypeDAO(Uow).Load();
            // Application was saved after Passport, so its coming first shows GetAll orders by
            // name.
            Assert.Equal(new[] { "Application", "Passport" }, new SubmittedDocumentTypeDAO(Uow).GetAll().Select(x => x.Name));
        }
    }
}
