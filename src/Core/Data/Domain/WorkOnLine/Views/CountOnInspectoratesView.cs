namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views
{
    /// <summary>
    /// Number of records of work on line of an inspectorate
    /// </summary>
    public class CountOnInspectoratesView
    {
        /// <summary>
        /// Inspectorate
        /// </summary>
        public long Inspectorate_Id { get; set; }

        /// <summary>
        /// Number of records
        /// </summary>
        public int CountValue { get; set; }
    }
}
