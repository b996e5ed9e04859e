using System.Collections.Generic;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Waybill by which forms are issued to a trading organization
    /// </summary>
    public class TradingOrganizationIssueWaybill : IS.DaldeNia.Platform.Core.Data.Operation
    {
        /// <summary>
        /// Blocks of forms issued
        /// </summary>
        public virtual ICollection<TradingSpecialDocumentBlock> TradingSpecialDocumentBlock { get; set; } = new List<TradingSpecialDocumentBlock>();
    }
}
