namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Payment of an operation
    /// </summary>
    public class PaidAction
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Paid action type
        /// </summary>
        public virtual PaidActionType InternalPaidActionType { get; set; }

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
