/*
 * Gives data access to OperationSpecialDocumentPurpose records by passing the unit of work to the
 * generic AbstractDAO base, adding no members.
 */
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationSpecialDocumentPurposeDAO : AbstractDAO<OperationSpecialDocumentPurpose>
    {
        #region Constructors

        public OperationSpecialDocumentPurposeDAO(UnitOfWorkBase context) : 
            base(context)
        {
        }

        #endregion
    }
}
