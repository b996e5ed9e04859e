/*
 * Reads and updates an inspector's notifications through raw SQL on the inherited viewName and on
 * NotificationSet. The view name is concatenated into the text, while values are passed as {n}
 * placeholders alongside it. The list and count queries share one "unshown" filter: isShow is null
 * or 0, and the sender is not the inspector. SetIsShowFromUnShowed flips isShow to 1 for that
 * inspector.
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
    public class RegisterNotificationViewWebDAO : RegisterNotificationViewDAO
    {
        public RegisterNotificationViewWebDAO(UnitOfWorkBase context) : base(context)
        {
        }

        public int GetUnreadByInspectorId(long inspector_Id, long inspectorate_Id)
        {
            // COUNT(*) always returns exactly one row, so Single yields 0 rather than throwing
            // when nothing matches. Rows whose IsRead is null are not counted, because IsRead=0 is
            // false for null.
            return _unitOfWork.ExecuteQuery<int>("Select count(*) from " + viewName + " where Inspector_Id ={0} and Inspectorate_Id = {1} and IsRead=0", inspector_Id, inspectorate_Id).Single();
        }

        public List<NotificationView> GetAllRegisterNotification(long inspector_Id)
        {
            // Returns at most 20 unshown notifications, ordered by NotificationType_Id and then
            // oldest CreationDate first. Notifications the inspector sent to themselves are
            // excluded, while a null sender is kept.
            return _unitOfWork.ExecuteQuery<NotificationView>("SELECT TOP (20) * FROM " + viewName + " WHERE Inspector_Id = {0} AND (Inspector_Id <> InspectorSent_Id OR InspectorSent_Id IS NULL) AND IsNull(isShow,0) = 0 ORDER BY NotificationType_Id, CreationDate", inspector_Id).ToList();
        }

        public void SetIsShowFromUnShowed(long inspector_Id)
        {
            // Writes NotificationSet directly rather than the view and has no sender condition. It
            // therefore also marks self-sent notifications that the list never returns.
            _unitOfWork.ExecuteCommand("Update NotificationSet Set IsShow=1 where Inspector_Id ={0} and IsNull(isShow,0)=0", inspector_Id);
        }

        public int CheckNewUnshownNotifications(long inspectorId)
        {
            // Uses the same filter as GetAllRegisterNotification but without TOP (20), so the
            // count can exceed the 20 rows that the list returns.
            return _unitOfWork.ExecuteQuery<int>("Select COUNT(Id) from " + viewName + " where Inspector_Id ={0} AND (Inspector_Id<>InspectorSent_Id OR InspectorSent_Id IS NULL) AND IsNull(isShow,0)=0", inspectorId)
                              .First();
        }

        public int GetUnreadByInspectorIdAndDateInterval(long inspectorId, long inspectorateId, DateTime startSearchDate, DateTime endSearchDate)
        {
            // string.Format inserts viewName and turns each doubled {{n}} into {n}. That leaves
            // four placeholders for inspectorId, inspectorateId and the two dates. BETWEEN
            // includes both end dates.
            return _unitOfWork.ExecuteQuery<int>(string.Format("Select count(*) from {0} where Inspector_Id ={{0}} and Inspectorate_Id = {{1}} and IsRead=0 and CreationDate between {{2}} AND {{3}} ", viewName), inspectorId, inspectorateId, startSearchDate, endSearchDate).Single();
        }
    }
}
