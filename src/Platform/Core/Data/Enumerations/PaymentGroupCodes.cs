namespace IS.DaldeNia.Platform.Core.Data.Enumerations
{
    /// <summary>
    /// Payment groups
    /// </summary>
    public enum PaymentGroupCodes : long
    {
        /// <summary>Payment for a service</summary>
        PaymentForService = 1,

        /// <summary>Payment for a special document</summary>
        PaymentForSpecialDocument = 2
    }
}
