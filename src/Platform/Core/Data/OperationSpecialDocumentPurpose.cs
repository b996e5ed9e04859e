namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Purpose of a special document of an operation
    /// </summary>
    public class OperationSpecialDocumentPurpose
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
