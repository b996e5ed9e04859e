/*
 * Reads operation rows from SQL views through the shared unit of work and maps them to
 * OperationView, with each public method sending one raw query that uses numbered placeholders.
 * Filtered lookups first pass their dates through StartOfDay and EndOfDay. The two
 * inspectorate-wide searches also log their filter under registerName before they query. Nullable
 * filters go into ISNULL, so a null value turns that condition into a column-equals-itself test.
 * The cost and balance methods come in pairs: a GetQuery... method only builds the SQL string, and
 * its companion executes that string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationViewDAO : AbstractRegisterDAO<OperationView>
    {
        /// <summary>
        /// These overrides supply the register name, view and sort column to AbstractRegisterDAO;
        /// orderBy and viewName are also spliced into this class's own query text.
        /// </summary>
        protected override string registerName
        {
            get { return LogReportConsts.RegisterOperation; }
        }

        protected override string viewName
        {
            get { return "vwOperation"; }
        }

        protected override string orderBy
        {
            get { return "OperationDate"; }
        }

        public OperationViewDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        public List<OperationView> Get(long personNumber)
        {
            return _unitOfWork.ExecuteQuery<OperationView>(
                "SELECT * FROM vwOperation WHERE PersonNumber = {0}", personNumber).ToList();
        }

        /// <summary>
        /// Searches vwGISGMPOperation rather than viewName, sorted by orderBy; when onlyFines is
        /// true, the OperationType_Id 35 condition is prepended to the WHERE clause.
        /// </summary>
        public List<OperationView> GetForGISGMP(Inspectorate inspectorate, DateTime? startDate, DateTime? endDate, bool onlyFines)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();

            // Logging is skipped when registerName is empty; a null inspectorate or one with Code
            // 0 is logged as all inspectorates.
            if (!string.IsNullOrEmpty(registerName))
                LogSelectDAO.WriteLog(registerName, $"Инспекция: {(inspectorate == null ? "Все" : (inspectorate.Code == 0 ? "Все" : inspectorate.Id.ToString()))}, c {startDate:dd.MM.yyyy} по {endDate:dd.MM.yyyy}");

            // A null inspectorate or Code 0 sends null as {0}, so Inspectorate_Id = ISNULL(NULL,
            // Inspectorate_Id) keeps every row whose Inspectorate_Id is not NULL; a null date
            // likewise leaves that side of BETWEEN unbounded.
            return _unitOfWork.ExecuteQuery<OperationView>(
                 $"SELECT * FROM vwGISGMPOperation WHERE {(onlyFines ? "OperationType_Id = 35 AND " : string.Empty)}" +
                 "Inspectorate_Id = ISNULL({0}, Inspectorate_Id) AND OperationDate BETWEEN ISNULL({1}, OperationDate) AND ISNULL({2}, OperationDate) ORDER BY " + orderBy,
                 (inspectorate != null && inspectorate.Code != 0) ? inspectorate.Id : (long?)null, startDate, endDate).ToList();
        }

        /// <summary>
        /// Operations of persons registered at the inspectorate but filed at another inspectorate.
        /// Persons are matched through PersonSet.Inspectorate_Id, and operations through
        /// o.Inspectorate_Id; for all inspectorates (Code 0), an operation filed at another
        /// inspectorate than its person's.
        /// </summary>
        public virtual List<OperationView> GetOtherInspector(Inspectorate inspectorate, DateTime? startDate, DateTime? endDate)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();

            if (!string.IsNullOrEmpty(registerName))
                LogSelectDAO.WriteLog(registerName, $"Инспекция: {(inspectorate == null ? "Все" : (inspectorate.Code == 0 ? "Все" : inspectorate.Id.ToString()))}, c {startDate:dd.MM.yyyy} по {endDate:dd.MM.yyyy}");

            // With Code 0 the {0} parameter is null but the inequality clause is still added,
            // giving o.Inspectorate_Id <> p.Inspectorate_Id; with a null inspectorate that clause
            // is omitted, so every joined operation in the date range is returned.
            return _unitOfWork.ExecuteQuery<OperationView>(
                 $"SELECT o.* FROM {this.viewName} o " +
                 " JOIN PersonSet p ON p.Id = o.Person_Id" +
                 " WHERE p.Inspectorate_Id = ISNULL({0}, p.Inspectorate_Id) AND " +
                 $"{(inspectorate != null ? "o.Inspectorate_Id <> ISNULL({0}, p.Inspectorate_Id) AND " : string.Empty)}" +
                 "o.OperationDate BETWEEN ISNULL({1}, o.OperationDate) AND ISNULL({2}, o.OperationDate) ORDER BY o.OperationDate",
                 (inspectorate != null && inspectorate.Code != 0) ? inspectorate.Id : (long?)null, startDate, endDate).ToList();
        }

        /// <summary>
        /// FirstOrDefault returns null when no row has this id.
        /// </summary>
        public OperationView GetByIdOrNull(long operationViewId)
        {
            string query = "Select * from vwOperation where id = {0}";
            return _unitOfWork.ExecuteQuery<OperationView>(query, operationViewId).FirstOrDefault();
        }

        public List<OperationView> GetRange(DateTime startDate, DateTime endDate)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();
            // Both comparisons are strict, so a row exactly at either adjusted bound is excluded,
            // unlike the inclusive bounds used for costs.
            string query = "SELECT * FROM vwOperation WHERE OperationDate > {0} AND OperationDate < {1}";

            return _unitOfWork.ExecuteQuery<OperationView>(query, startDate, endDate).ToList();

        }

        public List<OperationView> GetOperationCosts(
            long? inspectorateId, long personNumber,
            DateTime startDate, DateTime endDate)
        {
            // The query text comes from GetQueryGetOperationCosts, so both methods always agree on
            // filters.
            return _unitOfWork.ExecuteQuery<OperationView>(GetQueryGetOperationCosts(inspectorateId, personNumber, startDate, endDate)).ToList();
        }

        /// <summary>
        /// Only OperationDate, OperationTypeName, Price and Paid are selected; the returned string
        /// can be run elsewhere or executed by GetOperationCosts.
        /// </summary>
        public string GetQueryGetOperationCosts(
            long? inspectorateId, long personNumber,
            DateTime startDate, DateTime endDate)
        {
            startDate = startDate.StartOfDay();
            endDate = endDate.EndOfDay();
            // A null inspectorateId drops the inspectorate condition entirely and matches the
            // person across all inspectorates.
            if (inspectorateId.HasValue)
                return _unitOfWork.BuildQueryString(
                    "SELECT OperationDate, OperationTypeName, Price, Paid FROM vwOperation " +
                    "WHERE OperationDate >= {0} AND OperationDate <= {1} AND Inspectorate_Id = {2} AND PersonNumber = {3}",
                    startDate, endDate, inspectorateId, personNumber);
            return _unitOfWork.BuildQueryString(
                "SELECT OperationDate, OperationTypeName, Price, Paid FROM vwOperation " +
                "WHERE OperationDate >= {0} AND OperationDate <= {1} AND PersonNumber = {2}",
                startDate, endDate, personNumber);
        }

        /// <summary>
        /// SUM yields NULL when no rows match, so FirstOrDefault gives null and GetValueOrDefault
        /// turns it into 0; a person with no earlier operations has a sum of 0.
        /// </summary>
        public decimal GetSumBeforePeriod(long? inspectorateId, long personNumber, DateTime startDate)
        {
            return
                _unitOfWork.ExecuteQuery<decimal?>(GetQueryGetSumBeforePeriod(inspectorateId, personNumber, startDate))
                    .FirstOrDefault().GetValueOrDefault();
        }

        public string GetQueryGetSumBeforePeriod(long? inspectorateId, long personNumber, DateTime startDate)
        {
            // Only the start is adjusted, and the strict < keeps operations on startDate's own day
            // out of the earlier balance.
            startDate = startDate.StartOfDay();
            if (inspectorateId.HasValue)
                return _unitOfWork.BuildQueryString(
                    "SELECT SUM(Price) FROM vwOperation " +
                    "WHERE OperationDate < {0} AND Inspectorate_Id = {1} AND PersonNumber = {2}",
                    startDate, inspectorateId, personNumber);
            return _unitOfWork.BuildQueryString(
                "SELECT SUM(Price) FROM vwOperation " +
                "WHERE OperationDate < {0} AND PersonNumber = {1}",
                startDate, personNumber);
        }

        /// <summary>
        /// Returns null when no operation has this EPGUStatement_Id; with several matches, the
        /// first row returned is used.
        /// </summary>
        public long? GetOperationIdByPguId(string pguId)
        {
            return
                _unitOfWork.ExecuteQuery<long?>(
                    "SELECT Operation_Id FROM vwOperation WHERE EPGUStatement_Id = {0}", pguId)
                    .FirstOrDefault();
        }
    }
}
