using System;
using System.Collections.Generic;
using System.Linq;

using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Core.Data.Domain.Operation.Views;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// Описывает класс  DAL-слоя для списка операций, стандартный для подсистемы ECIS.WEB, выгружаемых в ЦУ
    /// </summary>
    public class EcisExportOperationViewWebDAO : AbstractRegisterDAO<EcisExportOperationView>,
        IAbstractWebRegisterDAO<EcisExportOperationView>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Контекст базы данных</param>
        public EcisExportOperationViewWebDAO(UnitOfWorkBase context) :
            base(context)
        { }

        /// <summary>
        /// Имя отчета журнала действий
        /// </summary>
        protected override string registerName
        {
            get { return LogReportConsts.RegisterOperation; }
        }

        /// <summary>
        /// Имя представления модели представления
        /// </summary>
        protected override string viewName
        {
            get { return "vwEcisExportOperation"; }
        }

        /// <summary>
        /// Поле для сортировки
        /// </summary>
        protected override string orderBy
        {
            get { return "OperationDate"; }
        }

        #region IOperationViewWebDAO
        /// <summary>
        /// Метод производит постраничный вывод записей из БД
        /// </summary>
        /// <param name="dateFrom">Дата "от" (включительно)</param>
        /// <param name="dateTo">Дата "до" (включительно)</param>
        /// <param name="start">Начиная с какой записи выводить</param>
        /// <param name="limit">Сколько выводить</param>
        /// <param name="sort">Поле для сортировки списка</param>
        /// <param name="search">Строка с фильтрами</param>
        /// <param name="showAllOperation">выводить ли все операции по данному ФЛ (true - всю, false - только с
        /// наличием долга, или конечного статуса)</param>
        /// <param name="count">Выходящий параметр, возвращающий общее кол-во записей</param>
        /// <returns>Список моделей представлений</returns>
        public List<EcisExportOperationView> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search,
            bool showAllOperation, List<long> selectedItemsId, out ITotalCounter count)
        {
            // The count and the page are both built from this one query string, so the totals
            // always describe the same filtered set that is paged.
            var query = GetWithPagingQuery(Inspectorate_Id, dateFrom, dateTo, search, showAllOperation, selectedItemsId);
            count = GetCount(query);
            // When nothing matches, the page query is skipped and an empty list is returned
            // instead of null.
            return count.Count > 0 ?
                _unitOfWork.ExecuteQuery<EcisExportOperationView>(GetPagingWithIndex(query, start, limit, sort)).ToList() :
                new List<EcisExportOperationView>();
        }

        protected string GetWithPagingQuery(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, string search, bool showAllOperation, List<long> selectedItemsId)
        {
            // Widens both bounds to whole days, so dateFrom and dateTo are both inclusive, as the
            // parameter docs state.
            dateFrom = DateHelper.StartOfDay(dateFrom);
            dateTo = DateHelper.EndOfDay(dateTo);
            var conditions = string.Empty;
            if (!showAllOperation)
            {
                // This keeps only rows with a non-zero charge that are either fully paid or of
                // type 35, 91 or 92. It is applied to the outer query, so Price and Paid here are
                // the summed per-Id values, not single view rows.
                conditions = " AND Price<> 0 and((Price - Paid <= 0) OR OperationType_Id in (35, 91, 92))";
            }
            if (!string.IsNullOrWhiteSpace(search))
            {
                // The search string is appended verbatim after "WHERE 1 = 1", so it must begin
                // with its own " AND ...".
                conditions += search;
            }

            // This groups view rows by Id and the descriptive columns and sums the money columns.
            // BillSupplierBillID and KBK are gathered into one string per Id with FOR XML PATH,
            // with ', ' after every value, and that string is passed to dbo.R_TRIM together with
            // ', '. A null {0}, {1} or {2} disables its filter. {1} is the upper date bound and
            // {2} the lower.
            var sbQuery = "SELECT Id, OperationTypeModuleName, OperationTypeName, OperationDate" +
                ",OperationType_Id,Note ,Name ,Address ,PersonGroupName ,PersonNumber,Inn ,InspectorName ,InspectorateCode " +
                ",Sum(Price) as Price" +
                ",Sum(Paid) as Paid " +
                ",Sum(RestWeb) as RestWeb" +
                ",IsActive,FileName,InspectorateName, dbo.R_TRIM((SELECT BillSupplierBillID " + " + ', ' FROM vwEcisExportOperation" +
                " WHERE id = Results.Id Group by BillSupplierBillID FOR XML PATH('')), ', ') AS BillSupplierBillID," +
                  " dbo.R_TRIM((SELECT KBK" + " + ', ' FROM vwEcisExportOperation WHERE id = Results.Id Group by KBK FOR XML PATH('')), ', ') AS KBK FROM vwEcisExportOperation Results" +
                " WHERE ({0} IS NULL OR Inspectorate_Id={0}) AND ({1} IS NULL OR OperationDate<={1}) AND ({2} IS NULL OR OperationDate>={2})" +
                " GROUP BY Id, OperationTypeModuleName, OperationTypeName, OperationDate" +
                ",OperationType_Id,Note ,Name ,Address ,PersonGroupName ,PersonNumber,Inn ,InspectorName ,InspectorateCode " +
                ",IsActive,FileName,InspectorateName";

            // IsChecked marks the rows whose Id is in selectedItemsId. The ids are longs, so the
            // joined IN list holds only numbers and commas.
            if (selectedItemsId != null && selectedItemsId.Count > 0)
            {
                string idList = string.Join(",", selectedItemsId);
                sbQuery = "SELECT * FROM(SELECT CAST(CASE WHEN Id IN (" + idList + ")" +
                    "THEN 1 ELSE 0 END AS BIT ) AS IsChecked , * FROM(" + sbQuery + ") t) t WHERE 1 = 1 ";
            }
            else
            {
                // With no selection every row still gets an IsChecked column, so the result shape
                // is the same in both branches.
                sbQuery = "SELECT * FROM(SELECT CAST(0 AS BIT) AS IsChecked , * FROM(" + sbQuery + ") t) t WHERE 1 = 1 ";
            }
            sbQuery += conditions;

            // The argument order must match the placeholders: {0} Inspectorate_Id, {1} dateTo, {2}
            // dateFrom.
            return _unitOfWork.BuildQueryString(sbQuery, Inspectorate_Id, dateTo, dateFrom);
        }

        //добавлено для выгрузки в ЦУ
        /// <summary>
        /// Метод производит выборку по id из БД
        /// </summary>
        /// <param name="id">id записи</param>
        /// <returns>Список моделей представлений</returns>
       
        public List<EcisExportOperationView> GetById(long[] id)
        {
            // An empty array returns null, not an empty list, so callers must check for null. An
            // empty IN () list would not be valid SQL. A null array throws here.
            if (id.Length==0)
                return null;

            var query = GetByIdQuery(id);

            // These rows are not grouped, so one Id can come back several times if the view holds
            // several rows for it.
            return _unitOfWork.ExecuteQuery<EcisExportOperationView>(query).ToList();
        }

        protected string GetByIdQuery(long[]  id)
        { 
             string idList= string.Join(",", id);

            return  "SELECT * FROM vwEcisExportOperation WHERE id in (" + idList + ")";
          }
        #endregion

        # region IAbstractWebRegisterDAO
        /// <summary>
        /// Метод производит постраничный вывод отчета журнала действий из БД
        /// </summary>
        /// <param name="Inspectorate_Id">идентификатор инспекции</param>
        /// <param name="dateFrom">Дата "от" (включительно)</param>
        /// <param name="dateTo">Дата "до" (включительно)</param>
        /// <param name="start">Начиная с какой записи выводить</param>
        /// <param name="limit">Сколько выводить</param>
        /// <param name="sort">>Поле для сортировки списка</param>
        /// <param name="search">Строка с фильтрами</param>
        /// <param name="count">Выходящий параметр, возвращающий общее кол-во записей</param>
        /// <returns>Список моделей представлений</returns>
        List<EcisExportOperationView> IAbstractWebRegisterDAO<EcisExportOperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count, List<long> selectedItemsId)
        {
            // The interface overloads go to the base register implementation, not to the public
            // GetWithPaging above, which has a different signature.
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count, selectedItemsId);
        }

        List<EcisExportOperationView> IAbstractWebRegisterDAO<EcisExportOperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out ITotalCounter count)
        {
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count);
        }

        List<EcisExportOperationView> IAbstractWebRegisterDAO<EcisExportOperationView>.GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count)
        {
            return base.GetWithPaging(Inspectorate_Id, dateFrom, dateTo, start, limit, sort, search, out count);
        }
        #endregion
    }
}
