/*
 * Reads notification rows from the vwNotification view for the register, filtered by CreationDate.
 * The base class builds the common query text, and this class appends a condition on the current
 * inspector and any delegated inspectors. The date bounds are then filled in by the unit of work.
 */
using System.Collections.Generic;
using System.Linq;

using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common.DAL.Abstract;

namespace IS.DaldeNia.DAL.Operation
{
    public class RegisterNotificationViewNewDAO : AbstractViewRegisterDAO<NotificationView>
    {
        public RegisterNotificationViewNewDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork)
        {
        }

        protected override string viewName
        {
            get { return "vwNotification"; }
        }

        protected override string dateFilterName
        {
            get { return "CreationDate"; }
        }

        protected override string GetCheckedQueryString(BaseQueryParam param)
        {
            // Only RegisterQueryParam carries the StartDate and EndDate needed below, so any other
            // parameter type is rejected with an exception.
            var paramQuery = param as RegisterQueryParam;
            if (paramQuery == null) throw new System.Exception("Тип параметров не является RegisterQueryParam.");

            var result = base.GetCheckedQueryString(paramQuery);
            // The current inspector's id is added to any delegated ids. For example, delegated ids
            // 3 and 5 with own id 7 give "3, 5, 7".
            var inspectorIds = Current.DelegatedInspectorIds ?? new List<long>();
            inspectorIds.Add(Current.Inspector_Id);
            var inspectorIdsString = string.Join(", ", inspectorIds);
            // A row matches if one of these inspectors is the recipient, or if one of them sent it
            // and it has no parent notification.
            result += "and (Inspector_Id IN (" + inspectorIdsString
                      + ") or (InspectorSent_Id IN (" + inspectorIdsString
                      + ") and NotificationParent_Id IS NULL)) " +
                      "AND CreationDate BETWEEN {0} AND {1}";
            // The {0} and {1} placeholders are filled with the start and end dates.
            result = _unitOfWork.BuildQueryString(result, paramQuery.StartDate, paramQuery.EndDate);
            return result;
        }
    }
}
