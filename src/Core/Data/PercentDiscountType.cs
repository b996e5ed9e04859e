using System.ComponentModel.DataAnnotations.Schema;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Discount in per cent
    /// </summary>
    public class PercentDiscountType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Payment group
        /// </summary>
        [ForeignKey("PaymentGroup")]
        public long? PaymentGroup_Id { get; set; }

        /// <summary>
        /// Payment group
        /// </summary>
        public virtual PaymentGroup PaymentGroup { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        [ForeignKey("OperationType")]
        public long? OperationType_Id { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        public virtual OperationType OperationType { get; set; }

        /// <summary>
        /// Discount, per cent
        /// </summary>
        public int PercentDiscount { get; set; }
    }
}
