/*
 * Data access for operations: it keeps the link between an operation and its GISGMPCharge in step,
 * and reads operations by EPGU statement id, by id, or by date range for a set of exam types. Most
 * reads also pull in the related special documents and paid action through
 * OperationSpecialDocumentDAO and PaidActionDAO, which share this DAO's unit of work. Charge links
 * are changed only on tracked entities and are written by a later SaveChanges. Delete clears
 * dependent rows and the charge link before it removes the operation itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.SpecialDocument;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Common;
using System.Data.Entity;
using Consts = IS.DaldeNia.Platform.Core.Data.Consts;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationDAO : OperationDAOPlatform
    {
        public OperationDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        /// <summary>
        /// Moves the charge link from the old charge to the new one. The old charge is cleared
        /// first, so when both ids are equal the same charge ends up linked to operation_Id. Single
        /// throws unless exactly one charge has the given id. Nothing is saved here.
        /// </summary>
        protected override void BeforeSaveOperation(long? charge_Id, long? oldCharge_Id, long operation_Id)
        {
            if (oldCharge_Id != null)
            {
                GISGMPCharge charge = _unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Id == oldCharge_Id).Single();
                charge.Operation_Id = null;
            }

            if (charge_Id != null)
            {
                GISGMPCharge charge = _unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Id == charge_Id).Single();
                charge.Operation_Id = operation_Id;
            }
        }

        public Platform.Core.Data.Operation GetByEPGUStatementId(string EPGUStatement_Id)
        {
            Platform.Core.Data.Operation res = null;
            // Null or empty ids return null without querying.
            if (!string.IsNullOrEmpty(EPGUStatement_Id))
            {
                // The query projects into an anonymous type and only builds Operation objects
                // after AsEnumerable, since LINQ to Entities cannot construct a mapped entity type
                // inside a query. First throws if no operation has the statement id. The inner
                // joins also drop operations whose inspector or operation type row is missing.
                res = (from o in _unitOfWork.DbSet<Platform.Core.Data.Operation>()
                       join i in _unitOfWork.DbSet<Inspector>()
                           on o.Inspector_Id equals i.Id
                       join ot in _unitOfWork.DbSet<OperationType>()
                           on o.OperationType_Id equals ot.Id
                       where o.EPGUStatement_Id == EPGUStatement_Id
                       select new
                      {
                          EPGUStatement_Id = o.EPGUStatement_Id,
                          Inspector = o.Inspector,
                          OperationType = o.OperationType,
                          Id = o.Id,
                          OperationType_Id = o.OperationType_Id,
                          IsNotPayment = o.IsNotPayment,
                          Note = o.Note,
                          OperationDate = o.OperationDate,
                          OperationSpecialDocument = o.OperationSpecialDocument,
                          OtherRegion = o.OtherRegion,
                          PaidAction = o.PaidAction,
                          PercentDiscountGP = o.PercentDiscountGP,
                          PercentDiscountSB = o.PercentDiscountSB,
                          Person_Id = o.Person_Id,
                          SubmittedDocument = o.SubmittedDocument
                      }).AsEnumerable().Select(o => new Platform.Core.Data.Operation
                      {
                          EPGUStatement_Id = o.EPGUStatement_Id,
                          Inspector = o.Inspector,
                          OperationType = o.OperationType,
                          Id = o.Id,
                          OperationType_Id = o.OperationType_Id,
                          IsNotPayment = o.IsNotPayment,
                          Note = o.Note,
                          OperationDate = o.OperationDate,
                          OperationSpecialDocument = o.OperationSpecialDocument,
                          OtherRegion = o.OtherRegion,
                          PaidAction = o.PaidAction,
                          PercentDiscountGP = o.PercentDiscountGP,
                          PercentDiscountSB = o.PercentDiscountSB,
                          Person_Id = o.Person_Id,
                          SubmittedDocument = o.SubmittedDocument,
                      })
                      .First();

                //load OperationSpecialDocument
                res.OperationSpecialDocument = new OperationSpecialDocumentDAO(_unitOfWork).GetByOperationId(res.Id);

                //load PaidAction

                res.PaidAction = new PaidActionDAO(_unitOfWork).Get(res.Id);                

            }
            return res;
        }

        public Platform.Core.Data.Operation GetDeregistrationByEPGUStatementId(string EPGUStatement_Id)
        {
            // Returns null when no match exists. The Include calls load OperationType and
            // Inspector in the same query.
            var o= DbSet.Include(x => x.OperationType).Include(x => x.Inspector).FirstOrDefault(x => x.EPGUStatement_Id == EPGUStatement_Id && x.OperationType_Id == 14);

            if (o!=null)
            {
                // These Load calls are made for their effect on the shared unit of work; nothing
                // they may return is used.
                new OperationSpecialDocumentDAO(this._unitOfWork).Load(o.Id);
                new PaidActionDAO(this._unitOfWork).Load(o.Id);
            }           

            return o;
        }

        /// <summary>
        /// Returns operations of the five exam types whose date falls within the given range. Each
        /// result is only partly filled: it holds just the date, inspector, operation type id and
        /// person id.
        /// </summary>
        public List<Platform.Core.Data.Operation> GetCountOperationOnType(long? inspectorate_Id, DateTime beginDate, DateTime endDate)
        {
            // Widening both ends means passing the same date as begin and end covers that whole
            // day.
            beginDate = DateHelper.StartOfDay(beginDate);
            endDate = DateHelper.EndOfDay(endDate);

            var operIds = new List<long?> { Consts.PlatformOperationTypeConsts.Exam, Consts.PlatformOperationTypeConsts.PracticalExam, Consts.PlatformOperationTypeConsts.TheoryExam, Consts.PlatformOperationTypeConsts.TheoryExamOnPDD, Consts.PlatformOperationTypeConsts.TheoryExamOnSafetyUsing };

            // The two queries differ only in the inspectorate filter; a null inspectorate_Id
            // counts operations from every inspectorate.
            if (inspectorate_Id != null)
            {
                return (from o in _unitOfWork.DbSet<Platform.Core.Data.Operation>()
                        join i in _unitOfWork.DbSet<Inspector>()
                            on o.Inspector_Id equals i.Id
                        where operIds.Contains(o.OperationType_Id) && o.OperationDate >= beginDate && o.OperationDate <= endDate && o.Inspector.Inspectorate_Id == inspectorate_Id
                        select new
                        {
                            Inspector = o.Inspector,
                            OperationDate = o.OperationDate,
                            OperationType_Id = o.OperationType_Id,
                            Person_Id = o.Person_Id
                        })
                        .AsEnumerable().Select(p => new Platform.Core.Data.Operation
                        {
                            OperationDate = p.OperationDate,
                            Inspector = p.Inspector,
                            OperationType_Id = p.OperationType_Id,
                            Person_Id = p.Person_Id
                        })
                        .ToList();
            }
            else
            {
                return (from o in _unitOfWork.DbSet<Platform.Core.Data.Operation>()
                        join i in _unitOfWork.DbSet<Inspector>()
                            on o.Inspector_Id equals i.Id
                        where operIds.Contains(o.OperationType_Id) && o.OperationDate >= beginDate && o.OperationDate <= endDate
                        select new
                        {
                            Inspector = o.Inspector,
                            OperationDate = o.OperationDate,
                            OperationType_Id = o.OperationType_Id,
                            Person_Id = o.Person_Id
                        })
                        .AsEnumerable().Select(p => new Platform.Core.Data.Operation
                        {
                            OperationDate = p.OperationDate,
                            Inspector = p.Inspector,
                            OperationType_Id = p.OperationType_Id,
                            Person_Id = p.Person_Id
                        })
                        .ToList();
            }
        }

        /// <summary>
        /// Any failure, including a missing id or more than one match from Single, is rethrown as
        /// an ApplicationException whose message holds the DbSetView type and the full message of
        /// the original exception.
        /// </summary>
        public override Platform.Core.Data.Operation GetById(long id)
        {
            try
            {
                // Paid actions for the id are loaded before the operation is read from DbSetView.
                new PaidActionDAO(this._unitOfWork).Load(id);

                var op = DbSetView.Include(x=>x.PaidAction).Where(x => x.Id == id).Single();

                return op;
                
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format("Ошибка при получении объекта {0}.{1}", DbSetView.GetType(), ExceptionHelper.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// The steps run in a fixed order: dependent special documents and photocopies first, then
        /// the charge link, then the operation row. Removing the operation before its dependents
        /// could fail on their references to it.
        /// </summary>
        public override void Delete(long id)
        {
            base.DeleteStateSpecialDocumentAndPhotocopy(id);

            // This only marks the charge as changed; the SaveChanges below writes it.
            DeleteGISGMPChargeReference(id);
            // The operation already tracked by this unit of work, else a stub with only the Id, is
            // attached and marked Deleted, so the row is removed without loading it first;
            // SaveChanges also commits the cleared charge link.
            var st = DbSet.Local.FirstOrDefault(x => x.Id == id) ?? new Platform.Core.Data.Operation { Id = id };
            DbSet.Attach(st);
            _unitOfWork._context.Entry(st).State = EntityState.Deleted;
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Clears Operation_Id on the charge linked to the operation, if any. SingleOrDefault
        /// throws when more than one charge points at the operation. Like BeforeSaveOperation, it
        /// does not save.
        /// </summary>
        public void DeleteGISGMPChargeReference(long operation_Id)
        {
            GISGMPCharge item = _unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Operation_Id == operation_Id).SingleOrDefault();
            if (item != null)
            {
                item.Operation_Id = null;
            }
        }
    }
}
