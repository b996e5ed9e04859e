using System;
using System.Collections.Generic;
using System.Linq;

using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// Описывает класс  DAL-слоя для списка операций, стандартный для подсистемы ECIS.WEB
    /// </summary>
    public class OperationViewWebDAO : OperationViewDAO, IAbstractWebRegisterDAO<OperationView>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Контекст базы данных</param>
        public OperationViewWebDAO(UnitOfWorkBase context) :
            base(context)
        { }

        /// <summary>
        /// Метод производит постраничный вывод записей из БД
        /// </summary>
        /// <param name="personNumber">Уникальный код лица</param>       
        /// <param name="start">Начиная с какой записи выводить</param>
        /// <param name="limit">Сколько выводить</param>
        /// <param name="sort">Поле для сортировки списка</param>
        /// <param name="search">Строка с фильтрами</param>
        /// <param name="count">Выходящий параметр, возвращающий общее кол-во записей</param>
        /// <returns>Список моделей представлений</returns>
        public List<OperationView> GetWithPaging(long personNumber, int start, int limit, string sort, string search, out int count)
        {
            // {0} is bound to personNumber. Any search text is appended as-is and must start with
            // " AND".
            var query = "SELECT * FROM vwOperation WHERE PersonNumber = {0}";
            if (!string.IsNullOrWhiteSpace(search))
            {
                query += search;
            }
            // The count runs over the filtered query without paging, so it is the total across all
            // pages.
            count = _unitOfWork.ExecuteQuery<int>("SELECT COUNT(*) FROM (" + query + ") t", personNumber).First();

            return _unitOfWork.ExecuteQuery<OperationView>(GetPagingWithIndex(query, start, limit, sort), personNumber).ToList();
        }

        /// <summary>
        /// This returns the row count plus the sums of Price, Paid and RestWeb over every filtered
        /// row, not just the current page. SQL SUM over no rows gives NULL, which the nullable
        /// decimal properties can hold.
        /// </summary>
        protected override ITotalCounter GetCount(string query, object[] param)
        {
            return _unitOfWork.ExecuteQuery<OperationTotalCounter>("SELECT COUNT(*) as Count, SUM(Price) as Price, SUM(Paid) as Paid, SUM(RestWeb) as RestWeb FROM (" + query + ") t", param).First();
        }

        #region IAbstractWebRegisterDAO
        /// <summary>
        /// These overloads delegate to the OperationViewDAO implementation.
        /// </summary>
        List<OperationView> IAbstractWebRegisterDAO<OperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count, List<long> selectedItemsId)
        {
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count, selectedItemsId);
        }

        List<OperationView> IAbstractWebRegisterDAO<OperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out ITotalCounter count)
        {
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count);
        }

        List<OperationView> IAbstractWebRegisterDAO<OperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count)
        {
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count);
        }
        #endregion
    }
}
