using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Deregistration of a machine received from USMT
    /// </summary>
    public class USMTCarDeregistrationOperation
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime? CreatedOn { get; set; }
    }
}
