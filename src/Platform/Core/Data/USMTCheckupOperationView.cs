using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Checkup received from USMT, as the register shows it
    /// </summary>
    public class USMTCheckupOperationView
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
    }
}
