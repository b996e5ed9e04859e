using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.DAL.Common.DAL.Abstract
{
    /// <summary>
    /// Base data access object of a register view whose items are selected by a period
    /// </summary>
    /// <typeparam name="T">View model</typeparam>
    public abstract class AbstractViewRegisterDAO<T> : AbstractViewSelectedItemsDAO<T> where T : class
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="unitOfWork">Unit of Work</param>
        protected AbstractViewRegisterDAO(UnitOfWorkBase unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Database view the register reads
        /// </summary>
        protected abstract string viewName { get; }

        /// <summary>
        /// Date column that the period filters
        /// </summary>
        protected virtual string dateFilterName
        {
            get { return "OperationDate"; }
        }

        /// <summary>
        /// Rows of the view; for register parameters, only those whose date lies in the period
        /// </summary>
        /// <param name="param">Параметры</param>
        protected override string GetCheckedQueryString(BaseQueryParam param)
        {
            var query = "SELECT * FROM " + viewName + " WHERE 1 = 1 ";
            var registerParam = param as RegisterQueryParam;
            if (registerParam != null)
                query += _unitOfWork.BuildQueryString("AND " + dateFilterName + " BETWEEN {0} AND {1} ", registerParam.StartDate.StartOfDay(), registerParam.EndDate.EndOfDay());
            return query;
        }
    }
}
