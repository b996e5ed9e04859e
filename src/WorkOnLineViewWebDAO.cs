/*
 * Loads work-on-line view rows for a given list of ids with a single SQL IN query, and rejects a
 * null or empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineViewWebDAO : WorkOnLineViewDAO
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public WorkOnLineViewWebDAO(UnitOfWorkBase context)
            : base(context)
        { }

        /// <summary>
        /// Вернуть записи по id
        /// </summary>
        /// <param name="selectedItemsId">Id записей</param>
        /// <returns>Записи</returns>
        public List<WorkOnLineView> GetByListIds(List<long> selectedItemsId)
        {
            // An empty IN () would not be valid SQL, so a null or empty list throws a plain
            // Exception instead.
            if (selectedItemsId == null || selectedItemsId.Count == 0)
            {
                throw new Exception("Список идентификаторов записей работы на линии пуст.");
            }
            // Example: [3, 7, 12] becomes "3,7,12", and the query reads WHERE Id IN(3,7,12).
            // Duplicate ids do not duplicate rows. There is no ORDER BY, so the row order is not
            // tied to the list order.
            var ids = string.Join(",", selectedItemsId);
            var sql = "SELECT * FROM " + viewName + " WHERE Id IN(" + ids + ")";
            return _unitOfWork.ExecuteQuery<WorkOnLineView>(sql).ToList();
        }
    }
}
