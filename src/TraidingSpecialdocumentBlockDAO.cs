/*
 * Manages blocks of special document forms on trading-organization waybills, mainly by finding
 * another waybill whose block of the same series and subtype overlaps a given number range.
 */
using System.Data.Entity;
using IS.DaldeNia.DAL.Operation;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SpecialDocument;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class TraidingSpecialDocumentBlockDAO : AbstractDAO<TradingSpecialDocumentBlock>
    {
        public TraidingSpecialDocumentBlockDAO(UnitOfWorkBase context) : base(context)
        {
        }

        /// <summary>
        /// Finds a block of the same series and subtype, other than the one being edited, whose
        /// range overlaps the given one, and returns its waybill.
        /// </summary>
        public TradingOrganizationIssueWaybill GetOtherIssueReceiptInvoiceWaybill(string serie, int startNumber, int endNumber, long typeId, long blockId)
        {
            // Overlap is tested as three cases: an existing block holds the start, holds the end,
            // or lies inside the range. For range 10 to 20, blocks 15 to 30, 5 to 12 and 12 to 18
            // all match.
            var block = DbSetView.FirstOrDefault(x => x.Serie == serie && ((x.StartNumber <= startNumber && x.EndNumber >= startNumber) || (x.StartNumber <= endNumber && x.EndNumber >= endNumber) || (x.StartNumber >= startNumber && x.EndNumber <= endNumber)) && x.Subtype.Id == typeId && x.Id != blockId);
            if (block != null)
                if (blockId != block.Id)
                {
                    return block.TradingOrganizationIssueWaybill;
                }
                else
                    return null;
            // With no overlapping block there is no conflict, so the method returns null.
            return null;
        }

        public void DeleteReceptBlock(long block_Id, long inspector_Id, bool isSave)
        {

        }
    }
}
