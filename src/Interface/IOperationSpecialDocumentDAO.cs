/*
 * Declares one lookup that returns the special documents attached to an operation, chosen by
 * operation id.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Operation.Interface
{
    public interface IOperationSpecialDocumentDAO
    {
        List<OperationSpecialDocument> GetByOperationId(long operationId);
    }
}
