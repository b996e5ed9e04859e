/*
 * Reads information message view rows, either all of them for an inspectorate or one filtered page
 * with a count. Both queries filter with Inspectorate_Id = ISNULL({0}, Inspectorate_Id). A null id
 * turns this into a self-comparison, which matches every row whose Inspectorate_Id is not null.
 * GetAll runs on its own new UnitOfWork and sorts in memory. The paged method uses the shared
 * _unitOfWork and GetPagingWithIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTRegisterInformationViewWebDAO : USMTRegisterInformationViewDAO
    {
        public USMTRegisterInformationViewWebDAO(UnitOfWorkBase context) : base(context)
        {
        }

        public List<USMTInformationMessageView> GetAll(long? inspectorate_id)
        {
            // A separate unit of work, disposed by the using declaration when the method returns.
            // The ToList below builds the list before that happens.
            using var uow = new UnitOfWork(false);
            var sql = "select * from vwUSMTInformationMessage WHERE Inspectorate_Id = ISNULL({0}, Inspectorate_Id)";

            // Sorting happens in memory: by IsSent ascending, then newest CreatedOn first.
            return uow.ExecuteQuery<USMTInformationMessageView>(sql, inspectorate_id)
                      .OrderBy(x => x.IsSent).ThenByDescending(x => x.CreatedOn)
                      .ToList();
        }

        public List<USMTInformationMessageView> GetByDateWithPaging(long? inspectorate_id, DateTime? startDate, DateTime? endDate, int start, int limit, string sort, string search, out int count)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();

            // The parameters are bound in the order inspectorate_id, startDate, endDate to {0},
            // {1} and {2}.
            var sql = "select * from vwUSMTInformationMessage WHERE Inspectorate_Id = ISNULL({0}, Inspectorate_Id) and (CreatedOn between {1} and {2})";

            if (!string.IsNullOrWhiteSpace(search))
            {
                // search must continue the WHERE clause, for example by starting with AND.
                sql += search;
            }
            count = _unitOfWork.ExecuteQuery<int>("SELECT COUNT(*) FROM (" + sql + ") t", inspectorate_id, startDate, endDate).First();

            return _unitOfWork.ExecuteQuery<USMTInformationMessageView>(GetPagingWithIndex(sql, start, limit, sort), inspectorate_id, startDate, endDate).ToList();
        }
    }
}
