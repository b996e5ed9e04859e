namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine
{
    /// <summary>
    /// Other inspector of a raid
    /// </summary>
    public class WorkOnLineRaidOtherInspector
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Raid
        /// </summary>
        public long? Raid_Id { get; set; }

        /// <summary>
        /// Inspector
        /// </summary>
        public long Inspector_Id { get; set; }
    }
}
