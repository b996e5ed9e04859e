using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Operation, as the register shows it
    /// </summary>
    public class OperationView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// Selected in the register
        /// </summary>
        public bool? IsChecked { get; set; }

        /// <summary>
        /// Date of the operation
        /// </summary>
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        public string OperationTypeName { get; set; }

        /// <summary>
        /// Charged
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// Paid
        /// </summary>
        public decimal? Paid { get; set; }
    }
}
