using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Operation
    /// </summary>
    public class Operation
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Statement identifier on the public services portal
        /// </summary>
        public string EPGUStatement_Id { get; set; }

        /// <summary>
        /// Inspector
        /// </summary>
        [ForeignKey("Inspector")]
        public long Inspector_Id { get; set; }

        /// <summary>
        /// Inspector
        /// </summary>
        public virtual Inspector Inspector { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        [ForeignKey("OperationType")]
        public long OperationType_Id { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        public virtual OperationType OperationType { get; set; }

        /// <summary>
        /// Date of the operation
        /// </summary>
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// Person
        /// </summary>
        [ForeignKey("Person")]
        public long? Person_Id { get; set; }

        /// <summary>
        /// Person
        /// </summary>
        public virtual Person Person { get; set; }

        /// <summary>
        /// Without payment
        /// </summary>
        public bool IsNotPayment { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Person of another region
        /// </summary>
        public bool OtherRegion { get; set; }

        /// <summary>
        /// Discount on the state fee, per cent
        /// </summary>
        public decimal? PercentDiscountGP { get; set; }

        /// <summary>
        /// Discount on the service fee, per cent
        /// </summary>
        public decimal? PercentDiscountSB { get; set; }

        /// <summary>
        /// Submitted documents
        /// </summary>
        public string SubmittedDocument { get; set; }

        /// <summary>
        /// Special documents of the operation
        /// </summary>
        public virtual ICollection<OperationSpecialDocument> OperationSpecialDocument { get; set; } = new List<OperationSpecialDocument>();

        /// <summary>
        /// Payments of the operation
        /// </summary>
        public virtual ICollection<PaidAction> PaidAction { get; set; } = new List<PaidAction>();
    }
}
