/*
 * Checks the register and notification view DAOs against a test database. Each fact seeds
 * operations, notifications or USMT rows through the base-class helpers or raw SQL, then queries a
 * DAO. It checks date and inspectorate filters, sort order, paging totals and which items are
 * marked as checked. Where a DAO writes, the result is read back through a fresh UnitOfWork, so
 * the assertion sees stored rows rather than entities still tracked by Uow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.Operation.Views;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using Xunit;

namespace IS.DaldeNia.DAL.Operation.Tests
{
    using Operation = IS.DaldeNia.Platform.Core.Data.Operation;

    public class RegisterTests : DatabaseTest
    {
        [Fact]
        public void EcisExportRegister()
        {
            // Three operations on consecutive days. The range used for paging below covers all of
            // them, so the reported total is 3.
            var first = AddOperation(new Operation(), new DateTime(2026, 7, 1));
            var second = AddOperation(new Operation(), new DateTime(2026, 7, 2));
            AddOperation(new Operation(), new DateTime(2026, 7, 3));
            var dao = new EcisExportOperationViewWebDAO(Uow);
            var register = (IAbstractWebRegisterDAO<EcisExportOperationView>)dao;

            // GetById returns only the requested ids, and an empty id array gives null rather than
            // an empty list.
            Assert.Equal(2, dao.GetById(new[] { first.Id, second.Id }).Count);
            Assert.Null(dao.GetById(new long[0]));
            int count;
            // The fourth and fifth arguments act as a row offset and a page size: the rows sorted
            // by OperationDate are first, second and third, and skipping 1 and taking 2 gives
            // second and third. The out count is the total before paging. Ids in the final list
            // come back with IsChecked true and every other row with false.
            var page = register.GetWithPaging(Inspectorate.Id, new DateTime(2026, 7, 1), new DateTime(2026, 7, 3), 1, 2, "OperationDate", null, out count, new List<long> { second.Id });
            Assert.Equal(3, count);
            Assert.Equal(second.Id, page[0].Id);
            Assert.Equal(new bool?[] { true, false }, page.Select(x => x.IsChecked));
            // An inspectorate with no operations gives an empty page and a count of 0, even with
            // null dates.
            Assert.Empty(register.GetWithPaging(Inspectorate.Id + 1, null, null, 0, 10, null, null, out count));
            Assert.Equal(0, count);
        }

        [Fact]
        public void CheckedItemsOfNewRegisters()
        {
            // The evening operation on the start day must fall inside a range whose start and end
            // are that same day, so the end bound covers the whole day. The next day's operation
            // stays outside it.
            AddOperation(new Operation(), new DateTime(2026, 8, 1, 18, 0, 0));
            AddOperation(new Operation(), new DateTime(2026, 8, 2));
            var period = new RegisterQueryParam { StartDate = new DateTime(2026, 8, 1), EndDate = new DateTime(2026, 8, 1) };
            Assert.Single(new OperationViewNewDAO(Uow).GetCheckedItems(period));

            // Four notifications: one to the delegating inspector, one sent by the current
            // inspector to someone else, one between two other inspectors, and one to the current
            // inspector after the range. The expected count of 2 depends on the delegation list
            // being set before the query.
            var delegating = Save(new Inspector { FullName = "Petrov" });
            var other = Save(new Inspector { FullName = "Sidorov" });
            Save(new Notification { Inspector_Id = delegating.Id, CreationDate = new DateTime(2026, 8, 1, 9, 0, 0) });
            Save(new Notification { Inspector_Id = other.Id, InspectorSent_Id = Inspector.Id, CreationDate = new DateTime(2026, 8, 1, 10, 0, 0) });
            Save(new Notification { Inspector_Id = other.Id, CreationDate = new DateTime(2026, 8, 1, 11, 0, 0) });
            Save(new Notification { Inspector_Id = Inspector.Id, CreationDate = new DateTime(2026, 8, 3) });
            Current.DelegatedInspectorIds = new List<long> { delegating.Id };
            var period2 = new RegisterQueryParam { StartDate = new DateTime(2026, 8, 1), EndDate = new DateTime(2026, 8, 2) };
            Assert.Equal(2, new RegisterNotificationViewNewDAO(Uow).GetCheckedItems(period2).Count);
            // A plain BaseQueryParam instead of a RegisterQueryParam makes GetCheckedItems throw;
            // Assert.Throws requires exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => new RegisterNotificationViewNewDAO(Uow).GetCheckedItems(new BaseQueryParam()));
        }

        /// <summary>
        /// Saves a notification addressed to the given recipient within the test inspectorate. A
        /// null sender leaves InspectorSent_Id unset, and a parent id groups this recipient under a
        /// root notification of the same send.
        /// </summary>
        private Notification AddNotification(Inspector to, Inspector from, DateTime created, bool isRead = false, long? parent = null)
        {
            return Save(new Notification { Inspector_Id = to.Id, Inspectorate_Id = Inspectorate.Id, InspectorSent_Id = from == null ? (long?)null : from.Id,
                NotificationParent_Id = parent, CreationDate = created, IsRead = isRead });
        }

        [Fact]
        public void Notifications()
        {
            // Seeds one unread received notification, one read received notification and one
            // unread notification sent by the current inspector to the colleague.
            var colleague = Save(new Inspector { FullName = "Petrov", Inspectorate = Inspectorate });
            var received = AddNotification(Inspector, colleague, new DateTime(2026, 9, 1));
            AddNotification(Inspector, colleague, new DateTime(2026, 9, 2), true);
            var sent = AddNotification(colleague, Inspector, new DateTime(2026, 9, 3));
            var dao = new RegisterNotificationViewDAO(Uow);

            // The sent notification is unread too, but only unread notifications addressed to the
            // current inspector are returned.
            Assert.Equal(received.Id, dao.GetUnreadRegisterNotification().Single().Id);
            var all = dao.GetAllRegisterNotification();
            // The read notification from the second day is not among the first two rows, so the
            // ordering is not by date alone.
            Assert.Equal(new[] { sent.Id, received.Id }, all.Take(2).Select(x => x.Id));
            // On a sent row, FullName holds the recipient's name.
            Assert.True(all[0].IsSent);
            Assert.Equal("Petrov", all[0].FullName);
            Assert.Single(dao.GetRegisterNotification(new DateTime(2026, 9, 2), new DateTime(2026, 9, 2)));

            // The view carries only the Id. The fresh UnitOfWork sees the change only because
            // EditIsReadNotification stores it itself.
            dao.EditIsReadNotification(new NotificationView { Id = received.Id });
            using (var uow = new UnitOfWork(false))
                Assert.Empty(new RegisterNotificationViewDAO(uow).GetUnreadRegisterNotification());
            // Passing the colleague's id marks as read the notification addressed to the
            // colleague, which is the one the current inspector sent.
            dao.EditIsReadAllNotifications(colleague.Id);
            using (var uow = new UnitOfWork(false))
                Assert.True(uow.DbSet<Notification>().Find(sent.Id).IsRead);
        }

        [Fact]
        public void SentNotificationListsEveryRecipient()
        {
            // The root goes to the first colleague, and a child linked by parent id goes to the
            // second. A third notification comes back from the first colleague.
            var petrov = Save(new Inspector { FullName = "Petrov" });
            var sidorov = Save(new Inspector { FullName = "Sidorov" });
            var root = AddNotification(petrov, Inspector, new DateTime(2026, 9, 1));
            AddNotification(sidorov, Inspector, new DateTime(2026, 9, 1), parent: root.Id);
            AddNotification(Inspector, petrov, new DateTime(2026, 9, 2));

            var all = new RegisterNotificationViewDAO(Uow).GetAllRegisterNotification();
            // The child is folded into its root, so two rows remain, and the sent row lists every
            // recipient joined by a comma and a space.
            Assert.Equal(2, all.Count);
            Assert.Equal("Petrov, Sidorov", all.Single(x => x.IsSent).FullName);
            // The received row's expected name is not its sender's, so FullName is not the
            // counterpart on incoming rows.
            Assert.Equal("Ivanov", all.Single(x => !x.IsSent).FullName);
        }

        [Fact]
        public void NotificationCounters()
        {
            // Two unread notifications from the colleague and one read notification the inspector
            // sent to itself.
            var colleague = Save(new Inspector { FullName = "Petrov" });
            AddNotification(Inspector, colleague, new DateTime(2026, 10, 1));
            AddNotification(Inspector, colleague, new DateTime(2026, 10, 5));
            AddNotification(Inspector, Inspector, new DateTime(2026, 10, 6), true);
            var dao = new RegisterNotificationViewWebDAO(Uow);

            Assert.Equal(2, dao.GetUnreadByInspectorId(Inspector.Id, Inspectorate.Id));
            // Only the notification on the first day falls inside the first-to-second interval.
            Assert.Equal(1, dao.GetUnreadByInspectorIdAndDateInterval(Inspector.Id, Inspectorate.Id, new DateTime(2026, 10, 1), new DateTime(2026, 10, 2)));
            // The read notification is not counted as unshown.
            Assert.Equal(2, dao.CheckNewUnshownNotifications(Inspector.Id));
            // The web DAO lists only unshown notifications, oldest first; once they are marked
            // shown, the list is empty.
            Assert.Equal(new[] { new DateTime(2026, 10, 1), new DateTime(2026, 10, 5) }, dao.GetAllRegisterNotification(Inspector.Id).Select(x => x.CreationDate));
            dao.SetIsShowFromUnShowed(Inspector.Id);
            Assert.Equal(0, dao.CheckNewUnshownNotifications(Inspector.Id));
            Assert.Empty(dao.GetAllRegisterNotification(Inspector.Id));
        }

        [Fact]
        public void UsmtDeregistrations()
        {
            // The morning row on the first day must match a single-day range, and GetAll must put
            // the later row first.
            Save(new USMTCarDeregistrationOperation { CreatedOn = new DateTime(2026, 11, 1, 8, 0, 0) });
            Save(new USMTCarDeregistrationOperation { CreatedOn = new DateTime(2026, 11, 3) });
            var dao = new USMTCarDeregistrationOperationViewWebDAO(Uow);

            Assert.Equal(new DateTime(2026, 11, 3), dao.GetAll().First().CreatedOn);
            Assert.Single(dao.GetByDate(new DateTime(2026, 11, 1), new DateTime(2026, 11, 1)));
            int count;
            // Offset 1 with page size 5 over two matching rows leaves one row, while count still
            // reports both.
            Assert.Single(dao.GetByDateWithPagging(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), 1, 5, "CreatedOn", null, out count));
            Assert.Equal(2, count);
        }

        [Fact]
        public void UsmtCheckups()
        {
            // The placeholders are filled from the trailing arguments. Two checkups are inserted
            // in different inspectorates so the filter can be tested.
            Uow.ExecuteCommand("INSERT INTO USMTCheckupOperationSet (Inspectorate_Id, CreatedOn) VALUES ({0}, {1}), ({2}, {3})",
                Inspectorate.Id, new DateTime(2026, 11, 1), Inspectorate.Id + 1, new DateTime(2026, 11, 2));
            var dao = new USMTCheckupOperationViewWebDAO(Uow);

            Assert.Equal(new DateTime(2026, 11, 2), dao.GetAll().First().CreatedOn);
            Assert.Single(dao.GetByDate(Inspectorate.Id, new DateTime(2026, 11, 1), new DateTime(2026, 11, 2)));
            // A null inspectorate id applies no inspectorate filter, so both checkups come back.
            Assert.Equal(2, dao.GetByDate(null, new DateTime(2026, 11, 1), new DateTime(2026, 11, 2)).Count);
            int count;
            Assert.Single(dao.GetByDateWithPagging(null, new DateTime(2026, 11, 1), new DateTime(2026, 11, 2), 0, 1, null, null, out count));
            Assert.Equal(2, count);
        }

        [Fact]
        public void UsmtCommonCertificates()
        {
            // The birthday parameter {1} is reused for both rows, so only the names and documents
            // tell them apart.
            Uow.ExecuteCommand("INSERT INTO USMTCommonCertificateOperationSet (CreatedOn, LastName, FirstName, MiddleName, Birthday, DocumentSeries, DocumentNumber) " +
                "VALUES ({0}, 'Ivanov', 'Ivan', 'Ivanovich', {1}, 'AB', '123'), ({2}, 'Petrov', 'Petr', 'Petrovich', {1}, 'CD', '456')",
                new DateTime(2026, 11, 1), new DateTime(1990, 5, 5), new DateTime(2026, 11, 2));
            var dao = new USMTCommonCertificateOperationViewWebDAO(Uow);

            Assert.Equal("Petrov", dao.GetAll().First().LastName);
            Assert.Equal("Ivanov", dao.GetByDate(new DateTime(2026, 11, 1), new DateTime(2026, 11, 1)).Single().LastName);
            // The name arguments are first, last and middle, and the birthday must match exactly;
            // a birthday one day later finds nothing.
            Assert.Equal("AB", dao.FindCertificateByFIO("Ivan", "Ivanov", "Ivanovich", new DateTime(1990, 5, 5)).DocumentSeries);
            Assert.Null(dao.FindCertificateByFIO("Ivan", "Ivanov", "Ivanovich", new DateTime(1990, 5, 6)));
            Assert.Equal("Petrov", dao.FindCertificateByDocument("CD", "456").LastName);
            int count;
            // The sort expression may carry its own direction. Descending by CreatedOn with offset
            // 0 and size 1 returns the later certificate.
            Assert.Equal("Petrov", dao.GetByDateWithPagging(new DateTime(2026, 11, 1), new DateTime(2026, 11, 2), 0, 1, "CreatedOn DESC", null, out count).Single().LastName);
        }

        [Fact]
        public void UsmtInformationMessages()
        {
            // Two messages in the test inspectorate, only the older of them sent, plus one in
            // another inspectorate.
            Save(new USMTInformationMessage { Inspectorate_Id = Inspectorate.Id, CreatedOn = new DateTime(2026, 11, 1), IsSent = true });
            Save(new USMTInformationMessage { Inspectorate_Id = Inspectorate.Id, CreatedOn = new DateTime(2026, 11, 2) });
            Save(new USMTInformationMessage { Inspectorate_Id = Inspectorate.Id + 1, CreatedOn = new DateTime(2026, 11, 3) });
            var dao = new USMTRegisterInformationViewWebDAO(Uow);

            // Newest first: the unsent second-day message comes before the sent first-day one, and
            // the other inspectorate's message is excluded.
            Assert.Equal(new[] { false, true }, dao.GetByDate(Inspectorate.Id, new DateTime(2026, 11, 1), new DateTime(2026, 11, 3)).Select(x => x.IsSent));
            // A null inspectorate returns all three messages.
            Assert.Equal(3, dao.GetAll(null).Count);
            Assert.Equal(new DateTime(2026, 11, 3), dao.GetAll(null).First().CreatedOn);
            int count;
            Assert.Equal(2, dao.GetByDateWithPaging(Inspectorate.Id, new DateTime(2026, 11, 1), new DateTime(2026, 11, 3), 0, 10, null, null, out count).Count);
            Assert.Equal(2, count);
        }
    }
}
