/*
 * Lists information messages from vwUSMTInformationMessage within a whole-day date range,
 * optionally for one inspectorate. They are ordered by IsSent ascending, then by newest CreatedOn.
 */
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTRegisterInformationViewDAO : AbstractDAO<USMTInformationMessageView>
    {
        public USMTRegisterInformationViewDAO(UnitOfWorkBase context) : base(context)
        {
        }
        public List<USMTInformationMessageView> GetByDate(long? inspectorate_id, DateTime? startDate, DateTime? endDate)
        {
            DateTime? startOfDay = DateHelper.StartOfDay(startDate);
            DateTime? endOfDay = DateHelper.EndOfDay(endDate);
            // A separate UnitOfWork is opened and disposed here after ToList has materialised the
            // rows. ISNULL with a null inspectorate_id compares Inspectorate_Id to itself, so rows
            // whose Inspectorate_Id is NULL still never match.
            using (var uow = new UnitOfWork(false))
                return uow.ExecuteQuery<USMTInformationMessageView>("select * from vwUSMTInformationMessage WHERE Inspectorate_Id = ISNULL({0}, Inspectorate_Id) and (CreatedOn between {1} and {2})", inspectorate_id, startOfDay, endOfDay).OrderBy(x => x.IsSent).ThenByDescending(x => x.CreatedOn).ToList();
        }
    }
}
