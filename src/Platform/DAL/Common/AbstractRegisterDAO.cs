using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Base data access object of a register read from a database view
    /// </summary>
    /// <typeparam name="T">View model</typeparam>
    public abstract class AbstractRegisterDAO<T> : AbstractDAO<T> where T : class
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        protected AbstractRegisterDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        /// <summary>
        /// Register name in the read log
        /// </summary>
        protected abstract string registerName { get; }

        /// <summary>
        /// Database view the register reads
        /// </summary>
        protected abstract string viewName { get; }

        /// <summary>
        /// All rows of the view, sorted by orderBy
        /// </summary>
        public override List<T> GetAll()
        {
            return _unitOfWork.ExecuteQuery<T>("SELECT * FROM " + viewName + " ORDER BY " + orderBy).ToList();
        }

        /// <summary>
        /// Rows of one inspectorate (all for null or Code 0) in a period, sorted by orderBy; the
        /// read is logged
        /// </summary>
        public virtual List<T> Get(Inspectorate inspectorate, DateTime? startDate, DateTime? endDate)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();
            var inspectorate_Id = inspectorate == null || inspectorate.Code == 0 ? (long?)null : inspectorate.Id;
            if (!string.IsNullOrEmpty(registerName))
                LogSelectDAO.WriteLog(registerName, string.Format("Инспекция: {0}, c {1:dd.MM.yyyy} по {2:dd.MM.yyyy}", inspectorate_Id == null ? "Все" : inspectorate_Id.ToString(), startDate, endDate));
            return _unitOfWork.ExecuteQuery<T>(GetRegisterQuery(string.Empty) + " ORDER BY " + orderBy, inspectorate_Id, startDate, endDate).ToList();
        }

        /// <summary>
        /// A page of rows; the rows whose Id is in selectedItemsId have IsChecked set
        /// </summary>
        public List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count, List<long> selectedItemsId)
        {
            var query = GetRegisterQuery(search);
            var checkedIds = selectedItemsId != null && selectedItemsId.Count > 0 ? string.Join(",", selectedItemsId) : null;
            query = "SELECT * FROM (SELECT CAST(" + (checkedIds == null ? "0" : "CASE WHEN Id IN (" + checkedIds + ") THEN 1 ELSE 0 END") + " AS BIT) AS IsChecked, * FROM (" + query + ") t) t";
            ITotalCounter counter;
            var result = GetPage(query, Inspectorate_Id, dateFrom, dateTo, start, limit, sort, out counter);
            count = counter.Count;
            return result;
        }

        /// <summary>
        /// A page of rows with the totals of all rows
        /// </summary>
        public List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out ITotalCounter count)
        {
            return GetPage(GetRegisterQuery(search), Inspectorate_Id, dateFrom, dateTo, start, limit, sort, out count);
        }

        /// <summary>
        /// A page of rows with the number of all rows
        /// </summary>
        public List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count)
        {
            ITotalCounter counter;
            var result = GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out counter);
            count = counter.Count;
            return result;
        }

        /// <summary>
        /// Totals of the rows of a query
        /// </summary>
        protected virtual ITotalCounter GetCount(string query, params object[] param)
        {
            return _unitOfWork.ExecuteQuery<TotalCounterBase>("SELECT COUNT(*) AS Count FROM (" + query + ") t", param).First();
        }

        /// <summary>
        /// Rows of the view filtered by inspectorate {0} and by OperationDate from {1} to {2}; a
        /// null value drops its filter
        /// </summary>
        private string GetRegisterQuery(string search)
        {
            return "SELECT * FROM " + viewName + " WHERE ({0} IS NULL OR Inspectorate_Id = {0}) AND ({1} IS NULL OR OperationDate >= {1}) AND ({2} IS NULL OR OperationDate <= {2})" + search;
        }

        private List<T> GetPage(string query, long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, out ITotalCounter count)
        {
            var args = new object[] { Inspectorate_Id, dateFrom.StartOfDay(), dateTo.EndOfDay() };
            count = GetCount(query, args);
            return _unitOfWork.ExecuteQuery<T>(GetPagingWithIndex(query, start, limit, sort), args).ToList();
        }
    }
}
