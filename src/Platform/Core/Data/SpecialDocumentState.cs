namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// State of a special document form
    /// </summary>
    public class SpecialDocumentState
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// State type
        /// </summary>
        public virtual SpecialDocumentStateType SpecialDocumentStateType { get; set; }
    }
}
