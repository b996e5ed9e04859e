/*
 * Returns one page of raid view rows, filtered by inspectorate and raid date, together with a
 * total count. It also logs the selection when a register name is set. An inspectorate that is
 * null or has Code 0 means all inspectorates, both in the log text and in the SQL parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidViewWebDAO : WorkOnLineRaidViewDAO
    {
        public WorkOnLineRaidViewWebDAO(UnitOfWorkBase context) : base(context)
        {
        }

        public List<WorkOnLineRaidView> GetWithPagging(Inspectorate inspectorate, DateTime? startDate, DateTime? endDate, int start, int limit, string sort, string search, out int count)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();

            // The log shows "Все" for all inspectorates and the inspectorate Id otherwise, with
            // dates formatted as dd.MM.yyyy. A null date formats as empty text.
            if (!string.IsNullOrEmpty(registerName))
                LogSelectDAO.WriteLog(registerName,
                    string.Format("Инспекция: {0}, c {1:dd.MM.yyyy} по {2:dd.MM.yyyy}", inspectorate == null || inspectorate.Code == 0 ? "Все" : inspectorate.Id.ToString(), startDate, endDate));

            // ISNULL keeps each bound optional. A null {1} or {2} is replaced by RaidDate itself,
            // so that side of BETWEEN always holds for rows with a non-null RaidDate.
            var sql = @"SELECT* FROM " + viewName + @" WHERE
Inspectorate_Id = ISNULL({0}, Inspectorate_Id)
AND RaidDate BETWEEN ISNULL({1}, RaidDate) AND ISNULL({2}, RaidDate) ";

            if (!string.IsNullOrWhiteSpace(search))
            {
                sql += search;
            }

            // The inspectorate value is computed the same way in both queries, so count and page
            // use one filter. The test reads Code, but the value bound is Id.
            count = _unitOfWork.ExecuteQuery<int>("SELECT COUNT(*) FROM (" + sql + ") t", inspectorate == null || inspectorate.Code == 0 ? null : (long?)inspectorate.Id, startDate, endDate).First();

            return _unitOfWork.ExecuteQuery<WorkOnLineRaidView>(GetPagingWithIndex(sql, start, limit, sort), inspectorate == null || inspectorate.Code == 0 ? null : (long?)inspectorate.Id, startDate, endDate).ToList();
        }
    }
}
