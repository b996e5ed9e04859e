namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Totals of a register query
    /// </summary>
    public interface ITotalCounter
    {
        /// <summary>
        /// Number of rows
        /// </summary>
        int Count { get; }
    }
}
