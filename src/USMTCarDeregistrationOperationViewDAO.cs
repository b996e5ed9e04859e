/*
 * Reads the car deregistration operation register from the vwUSMTCarDeregistrationOperation view.
 * The overridden properties give AbstractRegisterDAO the view, the sort column and the log
 * register name. GetAll and GetByDate query the view directly in raw SQL and return rows newest
 * first by CreatedOn.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCarDeregistrationOperationViewDAO : AbstractRegisterDAO<USMTCarDeregistrationOperationView>
    {
        public USMTCarDeregistrationOperationViewDAO(UnitOfWorkBase context) : base(context)
        {
        }

        protected override string orderBy
        {
            get { return "CreatedOn"; }
        }

        protected override string registerName
        {
            get { return LogReportConsts.RegisterUSMTCarDeregistration; }
        }

        protected override string viewName
        {
            get { return "vwUSMTCarDeregistrationOperation"; }
        }

        public override List<USMTCarDeregistrationOperationView> GetAll()
        {
            // Opens its own UnitOfWork instead of the injected context, and disposes it once the
            // list is built.
            using (var uow = new UnitOfWork(false))
                return uow.ExecuteQuery<USMTCarDeregistrationOperationView>("select * from " + viewName).OrderByDescending(x => x.CreatedOn).ToList();
        }

        public List<USMTCarDeregistrationOperationView> GetByDate(DateTime? startDate, DateTime? endDate)
        {
            // Widens the range to whole days, and BETWEEN includes both ends, so when the start
            // and end fall on the same day the query covers that entire day.
            DateTime? sd = DateHelper.StartOfDay(startDate);

            DateTime? ed = DateHelper.EndOfDay(endDate);

            using (var uow = new UnitOfWork(false))
                return uow.ExecuteQuery<USMTCarDeregistrationOperationView>("select * from " + viewName + " WHERE  (CreatedOn between {0} and {1})", sd, ed).OrderByDescending(x => x.CreatedOn).ToList();
        }
    }
}
