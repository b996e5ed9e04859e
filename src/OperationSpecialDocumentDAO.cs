/*
 * Reads and removes the links between operations and special documents. Load and GetByOperationId
 * both fetch one operation's links, each with different related data eager-loaded. GetAll filters
 * links across all operations by document type and by the region and inspectorate of the inspector
 * on the block's receipt waybill. DeleteBySpecialDocumentId removes the single link of one
 * document.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enumerations;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationSpecialDocumentDAO : AbstractDAO<OperationSpecialDocument>, IOperationSpecialDocumentDAO
    {
        public OperationSpecialDocumentDAO(UnitOfWorkBase context) : base(context)
        {
            
        }

        public List<OperationSpecialDocument> Load(long operation_Id)
        {

            // Eager-loads each link's document and that document's block, so both come back with
            // the links.
            return DbSet.Where(x => x.Operation.Id == operation_Id).Include(x => x.SpecialDocument.SpecialDocumentBlock).ToList();

        }

        public void DeleteBySpecialDocumentId(long specialDocument_Id)
        {
            // Single throws unless exactly one link points at the document; that link's key is
            // then passed to the base Delete.
            Delete(DbSet.Single(x => x.SpecialDocument.Id == specialDocument_Id).Id);
        }
        
        public List<OperationSpecialDocument> GetAll(int codeRegion, int codeInspectorate, List<long> specialDocumentTypeList)
        {
            var nullableSpecialDocumentTypeList = new List<long?>();
            // The ids are copied into a list of long? so that Contains matches the nullable
            // SpecialDocumentType_Id column type.
            specialDocumentTypeList.ForEach(x => nullableSpecialDocumentTypeList.Add(x));

            return DbSet.Where(x => nullableSpecialDocumentTypeList.Contains(x.SpecialDocument.SpecialDocumentBlock.Subtype.SpecialDocumentType_Id) && x.SpecialDocument.SpecialDocumentBlock.ReceiptInvoiceWaybill.Inspector.Inspectorate.Code == codeInspectorate && x.SpecialDocument.SpecialDocumentBlock.ReceiptInvoiceWaybill.Inspector.Inspectorate.RegionCode == codeRegion).ToList();
        }

        public List<OperationSpecialDocument> GetByOperationId(long operationId)
        {
            // Filters on the Operation_Id key column and eager-loads document types and block
            // subtypes.
            return DbSetView.Include(x => x.SpecialDocumentType).Include(x => x.SpecialDocument.SpecialDocumentBlock.Subtype).Where(x => x.Operation_Id == operationId).ToList();
        }
    }
}
