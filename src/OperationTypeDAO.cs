/*
 * Reads operation types: the type of one operation through a raw SQL lookup, and the full list
 * sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationTypeDAO : AbstractDAO<OperationType>
    {
        public OperationTypeDAO(UnitOfWorkBase context) : base(context)
        {
           
        }

        public OperationType GetTypeByOperation(long id)
        {
            // Returns null when no operation has the id, because the subquery then yields no row.
            return
                _unitOfWork.ExecuteQuery<OperationType>("SELECT * FROM OperationTypeSet WHERE id = (SELECT OperationType_Id FROM OperationSet WHERE Id = {0})", id).FirstOrDefault();
        }

        public override List<OperationType> GetAll()
        {
            return DbSetView.OrderBy(x => x.Name).ToList();
        }
    }
}
