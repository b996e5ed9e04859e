namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Payment charge of the state payment system
    /// </summary>
    public class GISGMPCharge
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Operation the charge is linked to
        /// </summary>
        public long? Operation_Id { get; set; }
    }
}
