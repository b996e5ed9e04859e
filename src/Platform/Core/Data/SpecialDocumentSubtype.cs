namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Subtype of special document forms
    /// </summary>
    public class SpecialDocumentSubtype
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Special document kind
        /// </summary>
        public long? SpecialDocumentType_Id { get; set; }
    }
}
