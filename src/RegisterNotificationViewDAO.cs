/*
 * Reads and updates notifications for the signed-in inspector, taken from Current rather than from
 * arguments, except in the bulk mark-as-read method. The two list methods query vwNotification for
 * notifications addressed to the inspector at the current inspectorate and for root notifications
 * the inspector sent. They sort unread first and newest first, then fill each sent root's FullName
 * from a second query of everything the inspector sent. Marking as read changes stored
 * Notification records, either one at a time in a separate UnitOfWork or in bulk with a single
 * UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class RegisterNotificationViewDAO : AbstractRegisterDAO<NotificationView>
    {
        protected override string registerName
        {
            get { return LogReportConsts.RegisterNotification; }
        }

        protected override string viewName
        {
            get { return "vwNotification"; }
        }

        protected override string orderBy
        {
            get { return "CreationDate"; }
        }

        public RegisterNotificationViewDAO(UnitOfWorkBase context) : base(context)
        {
        }

        /// <summary>
        /// Reads the Notification entities directly rather than the view, keeping unread ones for
        /// the current inspector at the current inspectorate.
        /// </summary>
        public List<Platform.Core.Data.Notification> GetUnreadRegisterNotification()
        {
            return _unitOfWork.DbSet<Platform.Core.Data.Notification>().Where(x=> x.IsRead == false && x.Inspector_Id == Current.Inspector.Id && x.Inspectorate_Id == Current.Inspectorate_Id).ToList();
        }
        
        /// <summary>
        /// Все уведомления
        /// Уведомления, предназначенные текущему инспектору, и отправленные им уведомления
        /// </summary>
        public List<NotificationView> GetAllRegisterNotification()
        {
            // The NotificationParent_Id IS NULL test keeps only roots of what the inspector sent.
            // OrderBy on IsRead puts false, i.e. unread, before true, and ThenByDescending lists
            // newer items first within each group.
            var notifications = _unitOfWork.ExecuteQuery<NotificationView>("select * from " + viewName + " where (Inspector_Id ={0} and Inspectorate_Id = {1}) or (InspectorSent_Id ={0} and NotificationParent_Id IS NULL)", Current.Inspector.Id, Current.Inspectorate_Id)
                .OrderBy(x => x.IsRead)
                .ThenByDescending(x => x.CreationDate)
                .ToList();

            // Loads every notification the inspector sent, roots and children alike, to collect
            // recipient names below.
            var inspctorSent = _unitOfWork.ExecuteQuery<NotificationView>("select * from " + viewName + " where InspectorSent_Id ={0}", Current.Inspector.Id)
                    .OrderBy(x => x.IsRead)
                    .ThenByDescending(x => x.CreationDate)
                    .ToList();

            foreach (var item in notifications.Where(x=> x.InspectorSent_Id != null))
            {
                // This compares against Current.Inspector_Id, while the queries use
                // Current.Inspector.Id.
                if (item.InspectorSent_Id == Current.Inspector_Id)
                {
                    item.IsSent = true;
                    item.FullName = string.Empty;
                    // FullName becomes the recipients of the root and its direct children,
                    // comma-joined in the second query's order; a root 10 with child 11, whose
                    // names are A and B, reads "A, B".
                    foreach (var notification in inspctorSent.Where(x=> x.NotificationParent_Id == item.Id || x.Id == item.Id))
                    {
                        if (string.IsNullOrEmpty(item.FullName))
                        {
                            item.FullName += notification.FullName;
                        }
                        else
                        {
                            item.FullName += ", " + notification.FullName;
                        }

                    }
                }
            }

            return notifications;

        }

        public List<NotificationView> GetRegisterNotification(DateTime startDate, DateTime endDate)
        {
            var date_Start = startDate.StartOfDay();
            var date_End = endDate.EndOfDay();

            // Same as GetAllRegisterNotification but limited to CreationDate between the adjusted
            // start and end, inclusive.
            var notifications = _unitOfWork.ExecuteQuery<NotificationView>("select * from " + viewName + " where ((Inspector_Id ={0} and Inspectorate_Id = {1})  or (InspectorSent_Id ={0} and NotificationParent_Id IS NULL)) and CreationDate between {2} and {3}", Current.Inspector.Id, Current.Inspectorate_Id, date_Start, date_End)
                .OrderBy(x => x.IsRead)
                .ThenByDescending(x => x.CreationDate)
                .ToList();

            // This query has no date limit, so children created outside the period still
            // contribute names to an in-period root.
            var inspctorSent = _unitOfWork.ExecuteQuery<NotificationView>("select * from " + viewName + " where InspectorSent_Id ={0}", Current.Inspector.Id)
                .OrderBy(x => x.IsRead)
                .ThenByDescending(x => x.CreationDate)
                .ToList();

            foreach (var item in notifications.Where(x => x.InspectorSent_Id != null))
            {
                if (item.InspectorSent_Id == Current.Inspector_Id)
                {
                    item.IsSent = true;
                    item.FullName = string.Empty;
                    foreach (var notification in inspctorSent.Where(x => x.NotificationParent_Id == item.Id || x.Id == item.Id))
                    {
                        if (string.IsNullOrEmpty(item.FullName))
                        {
                            item.FullName += notification.FullName;
                        }
                        else
                        {
                            item.FullName += ", " + notification.FullName;
                        }

                    }
                }
            }

            return notifications;
        }

        public void EditIsReadNotification(NotificationView entity)
        {
            // A separate UnitOfWork is used, so the change is saved there and not through
            // _unitOfWork; an id with no matching record does nothing.
            using (UnitOfWork context = new UnitOfWork(reload: false))
            {
                var notification = context.DbSet<Platform.Core.Data.Notification>().Where(x => x.Id == entity.Id).FirstOrDefault();
                if (notification != null)
                {
                    notification.IsRead = true;

                    context.SaveChanges();
                }
            }
        }

        public void EditIsReadAllNotifications(long inspector_id)
        {
            // Applies to the given inspector at every inspectorate, and the IsRead = 0 condition
            // leaves already-read rows untouched.
            _unitOfWork.ExecuteCommand("UPDATE NotificationSet SET IsRead = 1 WHERE Inspector_Id = {0} AND IsRead = 0", inspector_id);
        }
    }
}
