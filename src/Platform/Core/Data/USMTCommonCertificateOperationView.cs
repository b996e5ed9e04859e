using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Certificate received from USMT, as the register shows it
    /// </summary>
    public class USMTCommonCertificateOperationView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// First name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Middle name
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Birthday
        /// </summary>
        public DateTime? Birthday { get; set; }

        /// <summary>
        /// Document series
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Document number
        /// </summary>
        public string DocumentNumber { get; set; }
    }
}
