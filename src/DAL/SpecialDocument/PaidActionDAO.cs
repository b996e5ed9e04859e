using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.SpecialDocument
{
    /// <summary>
    /// Data access object of the payments of operations
    /// </summary>
    public class PaidActionDAO : AbstractDAO<PaidAction>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        public PaidActionDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        /// <summary>
        /// Payments of an operation with their types
        /// </summary>
        /// <param name="operationId">Operation</param>
        public List<PaidAction> Get(long operationId)
        {
            return _unitOfWork.DbSet<IS.DaldeNia.Platform.Core.Data.Operation>().Where(x => x.Id == operationId).SelectMany(x => x.PaidAction).Include(x => x.InternalPaidActionType).ToList();
        }

        /// <summary>
        /// Reads the payments of an operation into the unit of work, where they join the operation
        /// </summary>
        /// <param name="operationId">Operation</param>
        public void Load(long operationId)
        {
            Get(operationId);
        }
    }
}
