namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// State type of a special document form
    /// </summary>
    public class SpecialDocumentStateType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
