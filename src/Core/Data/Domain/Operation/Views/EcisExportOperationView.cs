using System;

namespace IS.DaldeNia.Core.Data.Domain.Operation.Views
{
    /// <summary>
    /// Operation exported to ECIS, as the register shows it
    /// </summary>
    public class EcisExportOperationView
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Selected in the register
        /// </summary>
        public bool? IsChecked { get; set; }

        /// <summary>
        /// Module of the operation type
        /// </summary>
        public string OperationTypeModuleName { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        public string OperationTypeName { get; set; }

        /// <summary>
        /// Date of the operation
        /// </summary>
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        public long OperationType_Id { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Name of the person
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Address of the person
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Group of the person
        /// </summary>
        public string PersonGroupName { get; set; }

        /// <summary>
        /// Unique number of the person
        /// </summary>
        public long? PersonNumber { get; set; }

        /// <summary>
        /// Taxpayer number
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Inspector
        /// </summary>
        public string InspectorName { get; set; }

        /// <summary>
        /// Code of the inspectorate
        /// </summary>
        public int? InspectorateCode { get; set; }

        /// <summary>
        /// Charged
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// Paid
        /// </summary>
        public decimal? Paid { get; set; }

        /// <summary>
        /// On account
        /// </summary>
        public decimal? RestWeb { get; set; }

        /// <summary>
        /// Exported
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// Export file
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public string InspectorateName { get; set; }

        /// <summary>
        /// Bills of the charges
        /// </summary>
        public string BillSupplierBillID { get; set; }

        /// <summary>
        /// Budget classification codes of the charges
        /// </summary>
        public string KBK { get; set; }
    }
}
