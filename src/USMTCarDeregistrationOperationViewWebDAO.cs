/*
 * Returns one page of car deregistration operation view rows created within a date range, together
 * with the total row count. The SQL filters CreatedOn between the two bounds and appends the
 * caller's search text. It runs once wrapped in COUNT(*) and once through the inherited
 * GetPagingWithIndex, both times with the same two date parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCarDeregistrationOperationViewWebDAO : USMTCarDeregistrationOperationViewDAO
    {
        public USMTCarDeregistrationOperationViewWebDAO(UnitOfWorkBase context) : base(context)
        {
        }

        public List<USMTCarDeregistrationOperationView> GetByDateWithPagging(DateTime? startDate, DateTime? endDate, int start, int limit, string sort, string search, out int count)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();

            // The doubled braces survive string.Format as {0} and {1}, which are bound to
            // startDate and endDate.
            var sql = string.Format(
                @"select * from {0}
WHERE  
    (CreatedOn between {{0}} and {{1}}) ", viewName);

            if (!string.IsNullOrWhiteSpace(search))
            {
                // search is appended verbatim after the closing parenthesis, so it must continue
                // the WHERE clause itself, for example by starting with AND.
                sql += search;
            }

            // count covers every matching row, whatever start and limit are.
            count = _unitOfWork.ExecuteQuery<int>("SELECT COUNT(*) FROM (" + sql + ") t", startDate, endDate).First();

            return _unitOfWork.ExecuteQuery<USMTCarDeregistrationOperationView>(GetPagingWithIndex(sql, start, limit, sort), startDate, endDate).ToList();
        }
    }
}
