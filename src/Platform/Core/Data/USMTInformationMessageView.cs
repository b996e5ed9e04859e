using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Information message received from USMT, as the register shows it
    /// </summary>
    public class USMTInformationMessageView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Sent
        /// </summary>
        public bool IsSent { get; set; }
    }
}
