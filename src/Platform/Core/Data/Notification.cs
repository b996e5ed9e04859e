using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Notification from one inspector to another
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Recipient
        /// </summary>
        public long Inspector_Id { get; set; }

        /// <summary>
        /// Inspectorate of the recipient
        /// </summary>
        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Sender
        /// </summary>
        public long? InspectorSent_Id { get; set; }

        /// <summary>
        /// First notification of the same sending
        /// </summary>
        public long? NotificationParent_Id { get; set; }

        /// <summary>
        /// Notification type
        /// </summary>
        public long? NotificationType_Id { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Read
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// Shown
        /// </summary>
        public bool? IsShow { get; set; }
    }
}
