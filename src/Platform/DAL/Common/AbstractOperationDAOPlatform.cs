using System.Data.Entity;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Base data access object of an operation
    /// </summary>
    /// <typeparam name="T">Operation type</typeparam>
    public abstract class AbstractOperationDAOPlatform<T> : AbstractDAO<T> where T : Operation
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        protected AbstractOperationDAOPlatform(UnitOfWorkBase context)
            : base(context)
        {
        }

        /// <summary>
        /// Saves the operation; a new one is added first, so that its identifier is known to
        /// BeforeSaveOperation
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="charge_Id">Selected payment charge</param>
        /// <param name="oldCharge_Id">Payment charge selected before</param>
        public T Save(T operation, long? charge_Id, long? oldCharge_Id)
        {
            if (operation.Id == default(long))
            {
                Add(operation);
                _unitOfWork.SaveChanges();
            }
            BeforeSaveOperation(charge_Id, oldCharge_Id, operation.Id);
            _unitOfWork.SaveChanges();
            return operation;
        }

        /// <summary>
        /// Действия перед сохранением операции
        /// </summary>
        /// <param name="charge_Id">Идентификатор платежа начисления</param>
        /// <param name="oldCharge_Id">Старый идентификатор платежа начисления</param>
        /// <param name="operation_Id">Идентификатор операции</param>
        protected abstract void BeforeSaveOperation(long? charge_Id, long? oldCharge_Id, long operation_Id);

        /// <summary>
        /// Operation with its inspector
        /// </summary>
        public T GetByIdWithInspector(long id)
        {
            return DbSetView.Include(x => x.Inspector).Single(x => x.Id == id);
        }

        /// <summary>
        /// Marks the operation's special documents for deletion and deletes its photocopies
        /// </summary>
        public void DeleteStateSpecialDocumentAndPhotocopy(long operationId)
        {
            var operationSpecialDocumentSet = _unitOfWork.DbSet<OperationSpecialDocument>();
            operationSpecialDocumentSet.RemoveRange(operationSpecialDocumentSet.Where(x => x.Operation_Id == operationId));
            _unitOfWork.ExecuteCommand("DELETE FROM PhotocopySet WHERE Operation_Id = {0}", operationId);
        }
    }
}
