using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Data access object of operations of every kind
    /// </summary>
    public abstract class OperationDAOPlatform : AbstractOperationDAOPlatform<Operation>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        protected OperationDAOPlatform(UnitOfWorkBase context)
            : base(context)
        {
        }
    }
}
