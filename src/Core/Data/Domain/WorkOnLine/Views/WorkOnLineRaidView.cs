using System;

namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views
{
    /// <summary>
    /// Raid, as the register shows it
    /// </summary>
    public class WorkOnLineRaidView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Number
        /// </summary>
        public long? Number { get; set; }

        /// <summary>
        /// Date of the raid
        /// </summary>
        public DateTime RaidDate { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public long? Inspectorate_Id { get; set; }
    }
}
