namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Row count of a register query, read from the column Count
    /// </summary>
    public class TotalCounterBase : ITotalCounter
    {
        /// <summary>
        /// Number of rows
        /// </summary>
        public int Count { get; set; }
    }
}
