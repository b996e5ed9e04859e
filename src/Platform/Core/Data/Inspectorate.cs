namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Inspectorate
    /// </summary>
    public class Inspectorate
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Code of the inspectorate; 0 stands for all
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Code of the region
        /// </summary>
        public int RegionCode { get; set; }
    }
}
