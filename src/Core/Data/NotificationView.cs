using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Notification, as the register shows it
    /// </summary>
    public class NotificationView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Sender
        /// </summary>
        public long? InspectorSent_Id { get; set; }

        /// <summary>
        /// First notification of the same sending
        /// </summary>
        public long? NotificationParent_Id { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Read
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// Sent by the current inspector
        /// </summary>
        public bool IsSent { get; set; }

        /// <summary>
        /// Recipient; for a sending of the current inspector, all its recipients
        /// </summary>
        public string FullName { get; set; }
    }
}
