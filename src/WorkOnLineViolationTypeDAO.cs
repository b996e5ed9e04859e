/*
 * Gives WorkOnLineViolationType entities the generic AbstractDAO data access and adds only a
 * constructor that takes a UnitOfWork.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineViolationTypeDAO : AbstractDAO<WorkOnLineViolationType>
    {
        public WorkOnLineViolationTypeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
            
        }
    }
}
