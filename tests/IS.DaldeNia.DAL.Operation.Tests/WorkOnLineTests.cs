/*
 * Checks the work-on-line DAOs. Raids and line records are saved through helpers that tie them to
 * the base inspector. The queries cover next-number generation, links to persons, lookups by raid,
 * registers filtered by inspectorate and date with paging, per-inspectorate counts and the plain
 * add/get/delete DAOs. Results after a commit are read through a new UnitOfWork.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using Xunit;

namespace IS.DaldeNia.DAL.Operation.Tests
{
    public class WorkOnLineTests : DatabaseTest
    {
        private WorkOnLineRaid AddRaid(long? number, DateTime date)
        {
            // Each raid gets a new event type and belongs to the base inspector; a null number
            // leaves the raid unnumbered.
            return Save(new WorkOnLineRaid { Number = number, RaidDate = date, Inspector = Inspector, EventType = new WorkOnLineRaidEventType() });
        }

        private WorkOnLine AddRecord(long? number, DateTime date, WorkOnLineRaid raid = null, long? person = null)
        {
            // The raid is linked only by Raid_Id, so the raid must already be saved.
            return Save(new WorkOnLine { Number = number, OperationDate = date, Inspector = Inspector, Raid_Id = raid == null ? (long?)null : raid.Id, Person_Id = person });
        }

        [Fact]
        public void WorkOnLineRecords()
        {
            var raid = AddRaid(null, new DateTime(2026, 12, 1));
            // The highest existing number is 5400700000041, so GetNextNumber should return one
            // more: 5400700000042.
            var record = AddRecord(5400700000041, new DateTime(2026, 12, 1, 15, 0, 0), raid, 3);
            // A second record on the same raid, with no number or inspector, that links a person
            // only as driver.
            Save(new WorkOnLine { OperationDate = new DateTime(2026, 12, 2), Raid_Id = raid.Id, DriverPerson_Id = 4 });
            var dao = new WorkOnLineWebDAO(Uow);

            Assert.Equal(5400700000042, dao.GetNextNumber());
            // Person 3 is linked through Person_Id and person 4 only through DriverPerson_Id, so
            // both fields are checked; person 5 has no link.
            Assert.True(dao.CheckHasPersonRelation(3));
            Assert.True(dao.CheckHasPersonRelation(4));
            Assert.False(dao.CheckHasPersonRelation(5));
            Assert.True(dao.CheckIfExists(record.Id));
            Assert.False(dao.CheckIfExists(-1));
            // Only the first record comes back, although the second record belongs to the same
            // raid.
            Assert.Equal(record.Id, dao.GetByRaidId(raid.Id, new DateTime(2026, 12, 1, 9, 0, 0)).Single().Id);
        }

        [Fact]
        public void NextNumberSkipsOtherRegionsAndInspectorates()
        {
            var dao = new WorkOnLineRaidDAO(Uow);
            // With no raids at all, numbering starts at 5400700000001.
            Assert.Equal(5400700000001, dao.GetNextNumber());

            // Only this raid's number counts towards the next number. The others differ in their
            // leading digits or their length, or have no number.
            AddRaid(5400700000007, DateTime.Today);
            AddRaid(5500700000099, DateTime.Today);
            AddRaid(5400800000099, DateTime.Today);
            AddRaid(540070000099, DateTime.Today);
            AddRaid(null, DateTime.Today);
            // This larger number belongs to an inspector of another inspectorate and is ignored,
            // so the next number stays 5400700000008.
            Save(new WorkOnLineRaid { Number = 5400700000500, Inspector = Save(new Inspector { Inspectorate = Save(new Inspectorate()) }) });
            Assert.Equal(5400700000008, dao.GetNextNumber());
        }

        [Fact]
        public void Raids()
        {
            var raid = AddRaid(1, DateTime.Today);
            var colleague = Save(new Inspector { FullName = "Petrov" });
            // The link is added through the navigation collection and stored by Uow.SaveChanges.
            raid.OtherInspectors.Add(new WorkOnLineRaidOtherInspector { Inspector_Id = colleague.Id });
            Uow.SaveChanges();

            Assert.Equal("Petrov", new WorkOnLineRaidOtherInspectorDAO(Uow).GetOtherInspectorsByRaidId(raid.Id).Single().FullName);
            Assert.Equal(colleague.Id, new WorkOnLineRaidOtherInspectorDAO(Uow).GetByRaidId(raid.Id).Single().Inspector_Id);
            using (var uow = new UnitOfWork(false))
                Assert.Single(new WorkOnLineRaidWebDAO(uow).GetById(raid.Id).OtherInspectors);
            using (var uow = new UnitOfWork(false))
                new WorkOnLineRaidWebDAO(uow).DeleteAndCommit(raid.Id);
            using (var uow = new UnitOfWork(false))
                Assert.Empty(uow.DbSet<WorkOnLineRaid>());
        }

        [Fact]
        public void RaidRegister()
        {
            // A raid under an inspectorate with a different code must stay out of the filtered
            // query.
            var other = Save(new Inspector { Inspectorate = Save(new Inspectorate { Code = 8 }) });
            var raid = AddRaid(2, new DateTime(2026, 12, 1));
            AddRaid(1, new DateTime(2026, 12, 2));
            Save(new WorkOnLineRaid { Number = 3, RaidDate = new DateTime(2026, 12, 2), Inspector = other });
            var dao = new WorkOnLineRaidViewWebDAO(Uow);

            // The test inspectorate's two raids come back sorted by Number, 1 then 2, although
            // raid 2 has the earlier date.
            Assert.Equal(new long?[] { 1, 2 }, dao.Get(Inspectorate, new DateTime(2026, 12, 1), new DateTime(2026, 12, 2)).Select(x => x.Number));
            // An inspectorate with Code 0 and null dates returns the raids of every inspectorate.
            Assert.Equal(3, dao.Get(new Inspectorate { Code = 0 }, null, null).Count);
            int count;
            // With a null inspectorate and rows sorted by Number, offset 2 leaves only the third
            // row, number 3, while count reports all three.
            Assert.Equal(3, dao.GetWithPagging(null, new DateTime(2026, 12, 1), new DateTime(2026, 12, 2), 2, 10, "Number", null, out count).Single().Number);
            Assert.Equal(3, count);
            // Three register reads come before this check, and LogCount is expected to be 3.
            Assert.Equal(3, LogCount());

            dao.DeleteAndCommit(raid.Id);
            using (var uow = new UnitOfWork(false))
                Assert.Equal(2, uow.DbSet<WorkOnLineRaid>().Count());
        }

        [Fact]
        public void WorkOnLineRegister()
        {
            var other = Save(new Inspectorate { Code = 8 });
            var record = AddRecord(1, new DateTime(2026, 12, 1, 20, 0, 0));
            AddRecord(2, new DateTime(2026, 12, 1));
            AddRecord(3, new DateTime(2026, 12, 3));
            var dao = new WorkOnLineViewWebDAO(Uow);

            // The single-day range must include both the evening record and the midnight record on
            // that day.
            var counts = dao.GetCountOnInspectorates(null, new DateTime(2026, 12, 1), new DateTime(2026, 12, 1));
            Assert.Equal(2, counts.Single(x => x.Inspectorate_Id == Inspectorate.Id).CountValue);
            // An inspectorate with no records still gets a row, with a CountValue of 0.
            Assert.Equal(0, counts.Single(x => x.Inspectorate_Id == other.Id).CountValue);
            Assert.Single(dao.GetCountOnInspectorates(other.Id, new DateTime(2026, 12, 1), new DateTime(2026, 12, 3)));
            // record.Id + 2 relies on the three records receiving consecutive ids, and it selects
            // the record numbered 3.
            Assert.Equal(new long?[] { 1, 3 }, dao.GetByListIds(new List<long> { record.Id, record.Id + 2 }).Select(x => x.Number));
            // An empty id list throws rather than returning an empty result.
            Assert.Throws<Exception>(() => dao.GetByListIds(new List<long>()));

            dao.DeleteAndCommit(record.Id);
            using (var uow = new UnitOfWork(false))
                Assert.Equal(2, uow.DbSet<WorkOnLine>().Count());
        }

        [Fact]
        public void PlainRecords()
        {
            // Adds two event types so that deleting one can be shown to leave the other.
            var eventType = new WorkOnLineRaidEventTypeWebDAO(Uow);
            var kept = eventType.Add(new WorkOnLineRaidEventType());
            var deleted = eventType.Add(new WorkOnLineRaidEventType());
            new OperationSpecialDocumentPurposeDAO(Uow).Add(new OperationSpecialDocumentPurpose());
            new USMTCarDeregistrationOperationDAO(Uow).Add(new USMTCarDeregistrationOperation());
            var violation = new WorkOnLineViolationTypeDAO(Uow).Add(new WorkOnLineViolationType());
            // The two null arguments are passed through to Save as they are.
            var operation = new MedicalCertificateOperationDAO(Uow).Save(new MedicalCertificateOperation { Inspector_Id = Inspector.Id, OperationType_Id = OperationType.Id }, null, null);

            using (var uow = new UnitOfWork(false))
            {
                Assert.Equal(2, new WorkOnLineRaidEventTypeDAO(uow).GetAll().Count);
                Assert.Single(new OperationSpecialDocumentPurposeDAO(uow).GetAll());
                Assert.Single(new USMTCarDeregistrationOperationDAO(uow).GetAll());
                Assert.Equal(violation.Id, new WorkOnLineViolationTypeDAO(uow).GetById(violation.Id).Id);
                // Only the medical certificate appears among operations.
                Assert.Single(new OperationDAO(uow).GetAll());
                // Delete only marks the row; it is gone only after the following SaveChanges,
                // whereas DeleteAndCommit stores its own change.
                new WorkOnLineRaidEventTypeDAO(uow).Delete(deleted.Id);
                uow.SaveChanges();
                new WorkOnLineViolationTypeDAO(uow).DeleteAndCommit(violation.Id);
                new MedicalCertificateOperationDAO(uow).DeleteAndCommit(operation.Id);
            }
            using (var uow = new UnitOfWork(false))
            {
                Assert.Equal(kept.Id, new WorkOnLineRaidEventTypeDAO(uow).GetAll().Single().Id);
                Assert.Empty(new WorkOnLineViolationTypeDAO(uow).GetAll());
                Assert.Empty(new MedicalCertificateOperationDAO(uow).GetAll());
                // GetById throws for a missing id instead of returning null.
                Assert.Throws<InvalidOperationException>(() => new MedicalCertificateOperationDAO(uow).GetById(operation.Id));
            }
        }
    }
}
