/*
 * Checks the DAOs for trading-organisation issue waybills. A fixture waybill gets blocks AA 1-10
 * and BB 100-119, two forms in series AA and two paid actions. The tests check the blank count,
 * loading of related collections, lookup by EPGU statement id, what Delete and DeleteBlock remove,
 * and the overlap query that finds another waybill whose block range conflicts with a given range.
 * Blocks are built with the subtype saved in the constructor, so the subtype filter of the overlap
 * query can match them.
 */
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enumerations;
using Xunit;

namespace IS.DaldeNia.DAL.Operation.Tests
{
    using SpecialDocument = IS.DaldeNia.Platform.Core.Data.SpecialDocument;

    public class WaybillTests : DatabaseTest
    {
        private readonly SpecialDocumentSubtype subtype;

        public WaybillTests()
        {
            // xUnit creates a new instance for each fact, so every test gets its own saved
            // subtype.
            subtype = Save(new SpecialDocumentSubtype());
        }

        /// <summary>
        /// Builds an unsaved block. It is stored only when attached to a waybill that is saved.
        /// </summary>
        private TradingSpecialDocumentBlock Block(string serie, int start, int end)
        {
            return new TradingSpecialDocumentBlock { Serie = serie, StartNumber = start, EndNumber = end, Subtype = subtype };
        }

        /// <summary>
        /// A waybill with block AA 1-10 and form AA 5 linked to it, paid for by a service payment
        /// and a form payment, and with block BB 100-119
        /// </summary>
        private TradingOrganizationIssueWaybill AddWaybill()
        {
            var waybill = new TradingOrganizationIssueWaybill { EPGUStatement_Id = "pgu-w" };
            waybill.TradingSpecialDocumentBlock.Add(Block("AA", 1, 10));
            waybill.TradingSpecialDocumentBlock.Add(Block("BB", 100, 119));
            var block = new SpecialDocumentBlock { Serie = "AA" };
            waybill.OperationSpecialDocument.Add(new OperationSpecialDocument { SpecialDocument = new SpecialDocument { Number = 5, SpecialDocumentBlock = block } });
            // Form 50 lies outside both block ranges, which decides whether the waybill and block
            // deletes remove it.
            waybill.OperationSpecialDocument.Add(new OperationSpecialDocument { SpecialDocument = new SpecialDocument { Number = 50, SpecialDocumentBlock = block } });
            foreach (var group in new[] { PaymentGroupCodes.PaymentForService, PaymentGroupCodes.PaymentForSpecialDocument })
                waybill.PaidAction.Add(new PaidAction { InternalPaidActionType = new PaidActionType { PaymentGroup_Id = (long)group } });
            return AddOperation(waybill, DateTime.Today);
        }

        [Fact]
        public void TradingOrganizationWaybills()
        {
            var waybill = AddWaybill();
            var dao = new TradingOrganizationIssueWaybillDAO(Uow);
            // The blank count sums End − Start + 1 over the blocks: 10 numbers for AA 1-10 plus 20
            // for BB 100-119 gives 30. An unknown id gives 0.
            Assert.Equal(30, dao.GetBlankNumberById(waybill.Id));
            Assert.Equal(0, dao.GetBlankNumberById(-1));
            // A fresh UnitOfWork makes GetById load the collections from the database rather than
            // return the graph Uow still tracks.
            using (var uow = new UnitOfWork(false))
            {
                var read = new TradingOrganizationIssueWaybillDAO(uow).GetById(waybill.Id);
                Assert.Equal(2, read.TradingSpecialDocumentBlock.Count);
                Assert.Equal(3, read.PaidAction.Count);
            }
            using (var uow = new UnitOfWork(false))
                Assert.Equal(waybill.Id, new TradingOrganizationIssueWaybillDAO(uow).GetByEPGUStatementId("pgu-w").Id);
            Assert.Null(dao.GetByEPGUStatementId("none"));

            using (var uow = new UnitOfWork(false))
            {
                // Deleting the waybill removes its blocks, the form numbered 5 inside AA 1-10, and
                // all but one paid action. Only form 50, outside every block range, survives.
                new TradingOrganizationIssueWaybillDAO(uow).Delete(waybill.Id);
                uow.SaveChanges();
            }
            using (var uow = new UnitOfWork(false))
            {
                Assert.Empty(uow.DbSet<TradingOrganizationIssueWaybill>());
                Assert.Empty(uow.DbSet<TradingSpecialDocumentBlock>());
                Assert.Equal(50, uow.DbSet<OperationSpecialDocument>().Single().SpecialDocument.Number);
                Assert.Single(uow.DbSet<PaidAction>());
            }
        }

        [Fact]
        public void DeleteBlockTakesItsFormsAndPayments()
        {
            var waybill = AddWaybill();
            using (var uow = new UnitOfWork(false))
            {
                var dao = new TradingOrganizationIssueWaybillDAO(uow);
                var read = dao.GetById(waybill.Id);
                // Removing block BB leaves both forms, since neither number lies in 100-119, and
                // all three paid actions; only block AA remains.
                dao.DeleteBlock(read.TradingSpecialDocumentBlock.Single(x => x.Serie == "BB"), read);
                uow.SaveChanges();
            }
            using (var uow = new UnitOfWork(false))
            {
                Assert.Equal(2, uow.DbSet<OperationSpecialDocument>().Count());
                Assert.Equal(3, uow.DbSet<PaidAction>().Count());
                Assert.Equal("AA", uow.DbSet<TradingSpecialDocumentBlock>().Single().Serie);
            }

            // A block that is added to the context but never saved. DeleteBlock must detach it
            // rather than queue a delete for a row that does not exist.
            var unsaved = Block("CC", 1, 5);
            waybill.TradingSpecialDocumentBlock.Add(unsaved);
            Uow.DbSet<TradingSpecialDocumentBlock>().Add(unsaved);
            new TradingOrganizationIssueWaybillDAO(Uow).DeleteBlock(unsaved, waybill);
            Assert.Equal(System.Data.Entity.EntityState.Detached, Uow._context.Entry(unsaved).State);
        }

        [Fact]
        public void BlockRangeOverlap()
        {
            var waybill = AddWaybill();
            var block = waybill.TradingSpecialDocumentBlock.Single(x => x.Serie == "AA");
            var dao = new TraidingSpecialDocumentBlockDAO(Uow);

            // The arguments are serie, start, end, subtype id and the id of the block being
            // edited, which is excluded. Range 8-20 overlaps the tail of AA 1-10, and -5 to 1
            // touches only number 1, so the bounds are inclusive. Range 0-11 encloses the block
            // and 3-4 lies inside it.
            Assert.Equal(waybill.Id, dao.GetOtherIssueReceiptInvoiceWaybill("AA", 8, 20, subtype.Id, 0).Id);
            Assert.Equal(waybill.Id, dao.GetOtherIssueReceiptInvoiceWaybill("AA", -5, 1, subtype.Id, 0).Id);
            Assert.Equal(waybill.Id, dao.GetOtherIssueReceiptInvoiceWaybill("AA", 0, 11, subtype.Id, 0).Id);
            Assert.Equal(waybill.Id, dao.GetOtherIssueReceiptInvoiceWaybill("AA", 3, 4, subtype.Id, 0).Id);
            // Range 11-20 only borders the block, so there is no conflict. A different serie or
            // subtype, or excluding the block itself, also finds nothing.
            Assert.Null(dao.GetOtherIssueReceiptInvoiceWaybill("AA", 11, 20, subtype.Id, 0));
            Assert.Null(dao.GetOtherIssueReceiptInvoiceWaybill("AB", 1, 10, subtype.Id, 0));
            Assert.Null(dao.GetOtherIssueReceiptInvoiceWaybill("AA", 1, 10, subtype.Id + 1, 0));
            Assert.Null(dao.GetOtherIssueReceiptInvoiceWaybill("AA", 1, 10, subtype.Id, block.Id));

            // The edited block overlaps too, but another waybill's block is the conflict
            var other = AddOperation(new TradingOrganizationIssueWaybill(), DateTime.Today);
            // Block AA 10-15 on a second waybill overlaps the requested range 1-12 at numbers 10
            // to 12.
            other.TradingSpecialDocumentBlock.Add(Block("AA", 10, 15));
            Uow.SaveChanges();
            Assert.Equal(other.Id, dao.GetOtherIssueReceiptInvoiceWaybill("AA", 1, 12, subtype.Id, block.Id).Id);
        }
    }
}
