namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Violation type found on line
    /// </summary>
    public class WorkOnLineViolationType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
