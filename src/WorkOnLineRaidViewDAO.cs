/*
 * Register-style listing of raids from the vwWorkOnLineRaid view on AbstractRegisterDAO. The
 * overrides name the view, the sort column and the log register. Get logs the request and filters
 * by inspectorate and raid date, and deletion is handed to WorkOnLineRaidDAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using System.Linq.Expressions;
using IS.DaldeNia.Platform.Core.Data.Consts;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidViewDAO : AbstractRegisterDAO<WorkOnLineRaidView>
    {
        public WorkOnLineRaidViewDAO(UnitOfWorkBase context) : base(context)
        {
        }

        protected override string registerName
        {
            get { return LogReportConsts.WorkOnLineRaid; }
        }

        protected override string viewName
        {
            get { return "vwWorkOnLineRaid"; }
        }

        protected override string orderBy
        {
            get { return "Number"; }
        }

        /// <summary>
        /// An inspectorate that is null or has code 0 means all inspectorates. The log then shows
        /// "Все" and the SQL parameter becomes null, so ISNULL reduces that condition to
        /// Inspectorate_Id = Inspectorate_Id. A null date parameter likewise leaves RaidDate
        /// unbounded on that side.
        /// </summary>
        public override List<WorkOnLineRaidView> Get(Inspectorate inspectorate, DateTime? startDate, DateTime? endDate)
        {
            startDate = DateHelper.StartOfDay(startDate);
            endDate = DateHelper.EndOfDay(endDate);
            
            if (!string.IsNullOrEmpty(registerName))
                LogSelectDAO.WriteLog(registerName, string.Format("Инспекция: {0}, c {1:dd.MM.yyyy} по {2:dd.MM.yyyy}", inspectorate == null ? "Все" : (inspectorate.Code == 000 ? "Все" : inspectorate.Id.ToString()), startDate, endDate));

            return _unitOfWork.ExecuteQuery<WorkOnLineRaidView>(string.Concat("SELECT * FROM ", viewName, " WHERE Inspectorate_Id = ISNULL({0}, Inspectorate_Id) AND RaidDate BETWEEN ISNULL({1}, RaidDate) AND ISNULL({2}, RaidDate) ORDER BY ", orderBy), inspectorate == null ? (long?)null : (inspectorate.Code == 000 ? (long?)null : inspectorate.Id), startDate, endDate).ToList();
        }

        public override void DeleteAndCommit(long id)
        {
            // Deletes the raid record with this id through a WorkOnLineRaidDAO that shares the
            // same unit of work.
            new WorkOnLineRaidDAO(_unitOfWork).DeleteAndCommit(id);
        }
    }
}
