namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Operation type
    /// </summary>
    public class OperationType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
    }
}
