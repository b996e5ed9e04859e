using System;

namespace IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Parameters of a register query: inspectorate and period
    /// </summary>
    public class RegisterQueryParam : BaseQueryParam
    {
        /// <summary>
        /// Start of the period
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// End of the period
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public long? inspectorate_Id { get; set; }
    }
}
