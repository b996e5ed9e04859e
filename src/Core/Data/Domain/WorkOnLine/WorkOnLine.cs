using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine
{
    /// <summary>
    /// Record of work on line
    /// </summary>
    public class WorkOnLine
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
        /// Date
        /// </summary>
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// Inspector
        /// </summary>
        public virtual Inspector Inspector { get; set; }

        /// <summary>
        /// Event type
        /// </summary>
        public virtual WorkOnLineRaidEventType EventType { get; set; }

        /// <summary>
        /// Information message about decisions taken in USMT
        /// </summary>
        public virtual USMTInformationMessage USMTInformationMessage { get; set; }

        /// <summary>
        /// Person checked
        /// </summary>
        public long? Person_Id { get; set; }

        /// <summary>
        /// Driver
        /// </summary>
        public long? DriverPerson_Id { get; set; }

        /// <summary>
        /// Official
        /// </summary>
        public long? PlacemanPerson_Id { get; set; }

        /// <summary>
        /// Raid
        /// </summary>
        public long? Raid_Id { get; set; }
    }
}
