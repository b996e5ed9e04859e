using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Export of an operation to ECIS
    /// </summary>
    public class EcisExport
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Operation
        /// </summary>
        public long? Operation_Id { get; set; }

        /// <summary>
        /// Inspector who exported
        /// </summary>
        public long? Inspector_Id { get; set; }

        /// <summary>
        /// Export date
        /// </summary>
        public DateTime ExportDate { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        public string FileName { get; set; }
    }
}
