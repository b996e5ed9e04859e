namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Event type of a raid
    /// </summary>
    public class WorkOnLineRaidEventType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }
    }
}
