using System;

namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views
{
    /// <summary>
    /// Record of work on line, as the register shows it
    /// </summary>
    public class WorkOnLineView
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
        /// Inspectorate
        /// </summary>
        public long? Inspectorate_Id { get; set; }
    }
}
