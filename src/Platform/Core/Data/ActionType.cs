using System.Collections.Generic;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Action type
    /// </summary>
    public class ActionType
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Paid action types of the action type
        /// </summary>
        public virtual ICollection<PaidActionType> PaidActionType { get; set; } = new List<PaidActionType>();
    }
}
