namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Special document kind
    /// </summary>
    public class SpecialDocumentType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
