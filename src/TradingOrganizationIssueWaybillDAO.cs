/*
 * Loads and deletes trading-organization issue waybills with their blocks of special document
 * forms, their links to single documents and their paid actions. Both lookups also call
 * PaidActionDAO.Load over the same unit of work. Delete goes through the overridden GetById, then
 * removes each block with DeleteBlock before removing the waybill. Two raw SQL queries summarise a
 * waybill's blocks, one as a form count and one as a text list of ranges.
 */
using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SpecialDocument;
using IS.DaldeNia.Platform.Common;
using System.Linq;
using System.Data.Entity;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enumerations;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class TradingOrganizationIssueWaybillDAO : AbstractOperationDAO<IS.DaldeNia.Core.Data.TradingOrganizationIssueWaybill>
    {
        public TradingOrganizationIssueWaybillDAO(UnitOfWorkBase context) : base(context)
        {
        }

        protected override IQueryable<TradingOrganizationIssueWaybill> DbSetView
        {
            get
            {
                // Eager-loads the inspector, person, blocks with subtypes, linked documents with
                // their blocks and state types, and paid actions.
                return DbSet.Include(x => x.Inspector).Include(x => x.Person)
                    .Include(x => x.TradingSpecialDocumentBlock.Select(e => e.Subtype))
                    .Include(x => x.OperationSpecialDocument.Select(e => e.SpecialDocument.SpecialDocumentBlock))
                    .Include(
                        x =>
                            x.OperationSpecialDocument.Select(
                                e => e.SpecialDocument.SpecialDocumentState.Select(r => r.SpecialDocumentStateType)))
                    .Include(x => x.PaidAction);
            }
        }

        public override TradingOrganizationIssueWaybill GetById(long id)
        {
            var o = base.GetById(id);
            var paidActionDao = new PaidActionDAO(_unitOfWork);
            // Load receives the waybill id; its return value is not kept.
            paidActionDao.Load(id);
            return o;
        }

        public TradingOrganizationIssueWaybill GetByEPGUStatementId(string pguid)
        {
            // Returns null when no waybill has the statement id, and Load is then skipped.
            var o = DbSetView.Where(x => x.EPGUStatement_Id == pguid).FirstOrDefault();
            if (o != null)
            {
                var paidActionDao = new PaidActionDAO(_unitOfWork);
                paidActionDao.Load(o.Id);
            }
            return o;
        }

        public override void Delete(long id)
        {
            // Uses this class's GetById, not the base one, so PaidActionDAO.Load runs first.
            var o = this.GetById(id);
            // Ids are copied to a list first so the loop does not enumerate the collection while
            // DeleteBlock removes blocks; each block is then looked up again by id.
            foreach (var i in o.TradingSpecialDocumentBlock.Select(x => x.Id).ToList())
            {
                DeleteBlock(o.TradingSpecialDocumentBlock.Single(x => x.Id == i), o);
            }
            base.Delete(id);
        }

        public void DeleteBlock(TradingSpecialDocumentBlock block, TradingOrganizationIssueWaybill model)
        {
            // Picks linked documents of the block's series whose number lies in the inclusive
            // range; for block AB 5 to 14, AB 14 matches, but AB 15 and CD 9 do not.
            var operationSpecialDocumentList = model.OperationSpecialDocument.Where(
                    x =>
                        x.SpecialDocument.Number >= block.StartNumber && x.SpecialDocument.Number <= block.EndNumber &&
                        x.SpecialDocument.SpecialDocumentBlock.Serie == block.Serie).ToList();

            // Every helper DAO is built over this waybill's unit of work.
            var operationSpecialDocumentDAO = new OperationSpecialDocumentDAO(_unitOfWork);
            var paidActionDao = new PaidActionDAO(_unitOfWork);

            var specialDocumentDAO = new IS.DaldeNia.DAL.SpecialDocument.SpecialDocumentDAO(_unitOfWork);
            // An Id of zero marks an unsaved entity, which is removed with DeleteFromLocal; saved
            // ones go through Delete.
            foreach (var operationSpecialDocument in operationSpecialDocumentList)
            {


                //Удаление ссылок на выставление счета
                if (operationSpecialDocument.Id != default(long))
                    operationSpecialDocumentDAO.Delete(operationSpecialDocument);
                else
                    operationSpecialDocumentDAO.DeleteFromLocal(operationSpecialDocument);

                //Удаление платежных документов
                var servicePaidAction = model.PaidAction.FirstOrDefault(x => x.InternalPaidActionType.PaymentGroup_Id == (long)PaymentGroupCodes.PaymentForService);
                // The first paid action in the service payment group, if any, is removed by the
                // same saved-or-unsaved rule.
                if (servicePaidAction != null)
                {
                    if (servicePaidAction.Id == default(long))
                        paidActionDao.DeleteFromLocal(servicePaidAction);
                    else
                        paidActionDao.Delete(servicePaidAction);
                }

                // The same applies to the first paid action in the special document payment group.
                var sdPaidAction = model.PaidAction.FirstOrDefault(x => x.InternalPaidActionType.PaymentGroup_Id == (long)PaymentGroupCodes.PaymentForSpecialDocument);
                if (sdPaidAction != null)
                {
                    if (sdPaidAction.Id == default(long))
                        paidActionDao.DeleteFromLocal(sdPaidAction);
                    else
                        paidActionDao.Delete(sdPaidAction);
                }
            }
            // The block is removed after the links to its documents, with the same zero-Id rule.
            if (block.Id != 0)
                new TraidingSpecialDocumentBlockDAO(_unitOfWork).Delete(block.Id);
            else
                new TraidingSpecialDocumentBlockDAO(_unitOfWork).DeleteFromLocal(block);
        }

        public int GetBlankNumberById(long id)
        {
            // Ranges are inclusive, so a block 5 to 14 counts 10 forms; with no blocks SUM yields
            // NULL, which gives 0.
            return
              _unitOfWork.ExecuteQuery<int?>("Select SUM(EndNumber-StartNumber+1) from TradingSpecialDocumentBlockSet where TradingOrganizationIssueWaybill_Id = {0}", id).FirstOrDefault().GetValueOrDefault();
        }

        public string GetBlanksById(long id)
        {
            // Builds one string such as 'AB 000005 - AB 000014, CD 000001 - CD 000020'. Numbers
            // are left-padded with zeros to six digits, FOR XML PATH('') joins the distinct
            // ranges, and STUFF cuts the leading comma and space. With no blocks the result is
            // null.
            return
              _unitOfWork.ExecuteQuery<string>("Select STUFF((SELECT DISTINCT ', ' + Serie+' '+ SUBSTRING('000000', 1, 6 - LEN(SUBSTRING(CAST(StartNumber AS VARCHAR), 1, 6)))+ CAST(StartNumber AS VARCHAR)+' - '+Serie+' '+SUBSTRING('000000', 1, 6 - LEN(SUBSTRING(CAST(EndNumber AS VARCHAR), 1, 6)))+ CAST(EndNumber AS VARCHAR) FROM TradingSpecialDocumentBlockSet WHERE Id in (Select Id from TradingSpecialDocumentBlockSet Where TradingOrganizationIssueWaybill_Id = {0}) FOR XML PATH ('')), 1, 2, '')", id).FirstOrDefault();
        }
    }

}
