/*
 * Reads rows of the vwUSMTCheckupOperation view for the register base class, which gets its sort
 * column, log register name and view name from the overridden properties. It adds a whole-view
 * read and a date-range read, and both put the newest CreatedOn first.
 */
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCheckupOperationViewDAO : AbstractRegisterDAO<USMTCheckupOperationView>
    {
        public USMTCheckupOperationViewDAO(UnitOfWorkBase context) : base(context)
        {
        }
        protected override string orderBy
        {
            get
            {
                return "CreatedOn";
            }
        }
        protected override string registerName
        {
            get
            {
                return LogReportConsts.RegisterUSMTCheckupOperation;
            }
        }
        protected override string viewName
        {
            get
            {
                return "vwUSMTCheckupOperation";
            }
        }
        /// <summary>
        /// Ordering by CreatedOn descending is applied with LINQ to the query result, not in the
        /// SQL text.
        /// </summary>
        public override List<USMTCheckupOperationView> GetAll()
        {
            return _unitOfWork.ExecuteQuery<USMTCheckupOperationView>("select * from " + viewName).OrderByDescending(x => x.CreatedOn).ToList();
        }
        public List<USMTCheckupOperationView> GetByDate(long? inspectorate_id, DateTime? startDate, DateTime? endDate)
        {
            DateTime? startOfDay = DateHelper.StartOfDay(startDate);
            DateTime? endOfDay = DateHelper.EndOfDay(endDate);
            // Both dates pass through StartOfDay and EndOfDay before BETWEEN, so whole days are
            // covered. A null inspectorate_id makes the {2} IS NULL test true, so rows of every
            // inspectorate are returned.
            return _unitOfWork.ExecuteQuery<USMTCheckupOperationView>("select * from " + viewName + " WHERE  (CreatedOn between {0} and {1}) AND ({2} IS NULL OR Inspectorate_Id = {2}) ", startOfDay, endOfDay, inspectorate_id).OrderByDescending(x => x.CreatedOn).ToList();
        }
    }
}
