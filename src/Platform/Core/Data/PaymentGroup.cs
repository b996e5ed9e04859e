namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Payment group
    /// </summary>
    public class PaymentGroup
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
