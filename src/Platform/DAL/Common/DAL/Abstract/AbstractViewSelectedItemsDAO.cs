using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.DAL.Common.DAL.Abstract
{
    /// <summary>
    /// Base data access object of the items selected by a register's parameters
    /// </summary>
    /// <typeparam name="T">View model</typeparam>
    public abstract class AbstractViewSelectedItemsDAO<T> : AbstractDAO<T> where T : class
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="unitOfWork">Unit of Work</param>
        protected AbstractViewSelectedItemsDAO(UnitOfWorkBase unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Items selected by the parameters
        /// </summary>
        /// <param name="param">Параметры</param>
        public List<T> GetCheckedItems(BaseQueryParam param)
        {
            return _unitOfWork.ExecuteQuery<T>(GetCheckedQueryString(param)).ToList();
        }

        /// <summary>
        /// Получить строку запроса для отобранных
        /// </summary>
        /// <param name="param">Параметры</param>
        /// <returns>Query text with the values written in</returns>
        protected abstract string GetCheckedQueryString(BaseQueryParam param);
    }
}
