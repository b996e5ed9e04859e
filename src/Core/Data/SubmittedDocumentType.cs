namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Submitted document type
    /// </summary>
    public class SubmittedDocumentType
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
