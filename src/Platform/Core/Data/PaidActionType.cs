namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Paid action type
    /// </summary>
    public class PaidActionType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Action type
        /// </summary>
        public long? ActionType_Id { get; set; }

        /// <summary>
        /// Payment group
        /// </summary>
        public long? PaymentGroup_Id { get; set; }
    }
}
