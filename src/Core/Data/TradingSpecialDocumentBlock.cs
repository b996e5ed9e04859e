using System.ComponentModel.DataAnnotations.Schema;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Block of forms issued to a trading organization
    /// </summary>
    public class TradingSpecialDocumentBlock
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Series
        /// </summary>
        public string Serie { get; set; }

        /// <summary>
        /// First number
        /// </summary>
        public int StartNumber { get; set; }

        /// <summary>
        /// Last number
        /// </summary>
        public int EndNumber { get; set; }

        /// <summary>
        /// Subtype of the forms
        /// </summary>
        public virtual SpecialDocumentSubtype Subtype { get; set; }

        /// <summary>
        /// Waybill
        /// </summary>
        [ForeignKey("TradingOrganizationIssueWaybill")]
        public long? TradingOrganizationIssueWaybill_Id { get; set; }

        /// <summary>
        /// Waybill
        /// </summary>
        public virtual TradingOrganizationIssueWaybill TradingOrganizationIssueWaybill { get; set; }
    }
}
