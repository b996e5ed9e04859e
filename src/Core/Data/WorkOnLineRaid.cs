using System;
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Raid
    /// </summary>
    public class WorkOnLineRaid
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
        /// Inspector
        /// </summary>
        public virtual Inspector Inspector { get; set; }

        /// <summary>
        /// Event type
        /// </summary>
        public virtual WorkOnLineRaidEventType EventType { get; set; }

        /// <summary>
        /// Other inspectors of the raid
        /// </summary>
        public virtual ICollection<IS.DaldeNia.Core.Data.Domain.WorkOnLine.WorkOnLineRaidOtherInspector> OtherInspectors { get; set; } = new List<IS.DaldeNia.Core.Data.Domain.WorkOnLine.WorkOnLineRaidOtherInspector>();
    }
}
