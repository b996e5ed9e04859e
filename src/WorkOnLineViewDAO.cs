/*
 * Reads the vwWorkOnLine view and the fnReportWorkOnLine table function to list and count
 * work-on-line records. The register overrides give AbstractRegisterDAO its view name, sort column
 * and log register name, and deletion goes through WorkOnLineDAO on the same unit of work. Each
 * report method first widens its date bounds to whole days with DateHelper and passes them as
 * query parameters. The methods then return per-inspectorate counts, per-inspectorate report rows,
 * those rows with a region total row appended, or the total row alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineViewDAO : AbstractRegisterDAO<WorkOnLineView>
    {
        public WorkOnLineViewDAO(UnitOfWorkBase context) : base(context)
        {

        }

        protected override string registerName
        {
            get { return IS.DaldeNia.Platform.Core.Data.Consts.LogReportConsts.WorkOnLine; }
        }

        protected override string viewName
        {
            get { return "vwWorkOnLine"; }
        }

        protected override string orderBy
        {
            get { return "Number"; }
        }

        public override void DeleteAndCommit(long id)
        {
            // Delegates to WorkOnLineDAO on the same _unitOfWork, so deletion and commit act on
            // the WorkOnLine records rather than on the view.
            new WorkOnLineDAO(_unitOfWork).DeleteAndCommit(id);
        }

        public List<CountOnInspectoratesView> GetCountOnInspectorates(long? inspectorate_Id, DateTime beginDate, DateTime endDate)
        {
            // Unlike in GetReport, both dates are required here, so the BETWEEN in the join always
            // has both bounds.
            beginDate = DateHelper.StartOfDay(beginDate);
            endDate = DateHelper.EndOfDay(endDate);

            // Starting from InspectorateSet with a LEFT JOIN keeps inspectorates that have no
            // records in the range. COUNT(v.Inspectorate_Id) counts only non-null joined values,
            // so such an inspectorate gets 0 while one with three matching records gets 3. The
            // date test sits in the ON clause rather than in WHERE, because in WHERE it would drop
            // those zero rows. A null inspectorate_Id selects every inspectorate; otherwise only
            // the one with that id is returned.
            return _unitOfWork.ExecuteQuery<CountOnInspectoratesView>("SELECT i.Id AS Inspectorate_Id,Count(v.Inspectorate_Id) AS CountValue " +
                " FROM InspectorateSet i" +
                " LEFT JOIN vwWorkOnLine v on i.Id = v.Inspectorate_Id " +
	            " AND v.OperationDate BETWEEN {1} AND {2} " +
                " WHERE ({0} IS NULL OR i.Id = {0}) " +
                " GROUP BY i.Id", inspectorate_Id, beginDate, endDate).ToList();
        }

        public List<WorkOnLineReportView> GetReport(long? inspectorate_Id, DateTime? beginDate, DateTime? endDate)
        {
            // Rows come from fnReportWorkOnLine, which takes the inspectorate id and the whole-day
            // bounds. A null inspectorate_Id is passed to the function unchanged, and rows are
            // sorted by InspectorateCode.
            beginDate = DateHelper.StartOfDay(beginDate);
            endDate = DateHelper.EndOfDay(endDate);
            return _unitOfWork.ExecuteQuery<WorkOnLineReportView>("SELECT * FROM fnReportWorkOnLine({0},{1},{2}) order by InspectorateCode", inspectorate_Id, beginDate, endDate).ToList();
        }

        public List<WorkOnLineReportView> GetRegionReport(DateTime? beginDate, DateTime? endDate)
        {
            beginDate = DateHelper.StartOfDay(beginDate);
            endDate = DateHelper.EndOfDay(endDate);
            // Calls fnreportworkonline twice, each time with a null inspectorate and the same
            // bounds. The first SELECT yields the per-inspectorate rows, and the UNION ALL adds
            // one summary row named 'Итого' with InspectorateCode 0 and a null Inspectorate_Id.
            // ISNULL inside each SUM counts a missing value as zero. UNION ALL needs the summary
            // columns to match the function's column order and types, so a column added to the
            // function must be added here in the same position.
            return _unitOfWork.ExecuteQuery<WorkOnLineReportView>(@"
                SELECT * FROM fnreportworkonline(null, {0}, {1})
                UNION ALL 
                SELECT 
                    0 AS InspectorateCode,
                    NULL AS Inspectorate_Id,
                    'Итого' AS InspectorateName,
                    SUM(ISNULL(RaidCount, 0)) AS RaidCount,
                    SUM(ISNULL(JointlyWithGibddCount, 0)) AS JointlyWithGibddCount,
                    SUM(ISNULL(WithOtherInspectorCount, 0)) AS WithOtherInspectorCount,
                    SUM(ISNULL(SupernumeraryCount, 0)) AS SupernumeraryCount,
                    SUM(ISNULL(JointlyWithSmiCount, 0)) AS JointlyWithSmiCount,
                    SUM(ISNULL(TotalPersonCount, 0)) AS TotalPersonCount,
                    SUM(ISNULL(WorkOnLineCount, 0)) AS WorkOnLineCount,
                    SUM(ISNULL(PrescriptionsCount, 0)) AS PrescriptionsCount,
                    SUM(ISNULL(ViolationCount, 0)) AS ViolationCount,
                    SUM(ISNULL(ViolationPersonCount, 0)) AS ViolationPersonCount,
                    SUM(ISNULL(ViolationDolPersonCount, 0)) AS ViolationDolPersonCount,
                    SUM(ISNULL(ViolationJurPersonCount, 0)) AS ViolationJurPersonCount,
                    SUM(ISNULL(ViolationPhpPersonCount, 0)) AS ViolationPhpPersonCount,
                    SUM(ISNULL(FineCount, 0)) AS FineCount,
                    SUM(ISNULL(WarningCount, 0)) AS WarningCount,
                    SUM(ISNULL(FineSumTotal, 0)) AS FineSumTotal,
                    SUM(ISNULL(StealingCount, 0)) AS StealingCount,
                    SUM(ISNULL(RegisteredCount, 0)) AS RegisteredCount
                    ,SUM(ISNULL(TrafficSafetyCount, 0)) AS TrafficSafetyCount
	                ,SUM(ISNULL(AccidentPreventionCount, 0)) AS AccidentPreventionCount
	                ,SUM(ISNULL(EnvironmentalProtectionCount, 0)) AS EnvironmentalProtectionCount
	                ,SUM(ISNULL(RegistrationRulesCount, 0)) AS RegistrationRulesCount
	                ,SUM(ISNULL(CheckupRulesCount, 0)) AS CheckupRulesCount
	                ,SUM(ISNULL(WithoutCertificateOrCategoryCount, 0)) AS WithoutCertificateOrCategoryCount
	                ,SUM(ISNULL(WithoutRegistrationDocumentCount, 0)) AS WithoutRegistrationDocumentCount
	                ,SUM(ISNULL(WithoutWaybillCount, 0)) AS WithoutWaybillCount
	                ,SUM(ISNULL(WithoutGrzCount, 0)) AS WithoutGrzCount
	                ,SUM(ISNULL(FalseRegistrationDataCount, 0)) AS FalseRegistrationDataCount
	                ,SUM(ISNULL(WithoutOsagoCount, 0)) AS WithoutOsagoCount
                FROM fnreportworkonline(null, {0}, {1})", beginDate, endDate).ToList();
        }

        public WorkOnLineReportView GetConsolidatedReport(DateTime? beginDate, DateTime? endDate)
        {
            beginDate = DateHelper.StartOfDay(beginDate);
            endDate = DateHelper.EndOfDay(endDate);
            // Returns only the summary row that GetRegionReport builds, using the same column
            // sums. An aggregate without GROUP BY yields exactly one row even when the function
            // returns none, so FirstOrDefault gets that row. In that empty case each SUM is null.
            return _unitOfWork.ExecuteQuery<WorkOnLineReportView>(@"
                SELECT 
                    0 AS InspectorateCode,
                    NULL AS Inspectorate_Id,
                    'Итого' AS InspectorateName,
                    SUM(ISNULL(RaidCount, 0)) AS RaidCount,
                    SUM(ISNULL(JointlyWithGibddCount, 0)) AS JointlyWithGibddCount,
                    SUM(ISNULL(WithOtherInspectorCount, 0)) AS WithOtherInspectorCount,
                    SUM(ISNULL(SupernumeraryCount, 0)) AS SupernumeraryCount,
                    SUM(ISNULL(JointlyWithSmiCount, 0)) AS JointlyWithSmiCount,
                    SUM(ISNULL(TotalPersonCount, 0)) AS TotalPersonCount,
                    SUM(ISNULL(WorkOnLineCount, 0)) AS WorkOnLineCount,
                    SUM(ISNULL(PrescriptionsCount, 0)) AS PrescriptionsCount,
                    SUM(ISNULL(ViolationCount, 0)) AS ViolationCount,
                    SUM(ISNULL(ViolationPersonCount, 0)) AS ViolationPersonCount,
                    SUM(ISNULL(ViolationDolPersonCount, 0)) AS ViolationDolPersonCount,
                    SUM(ISNULL(ViolationJurPersonCount, 0)) AS ViolationJurPersonCount,
                    SUM(ISNULL(ViolationPhpPersonCount, 0)) AS ViolationPhpPersonCount,
                    SUM(ISNULL(FineCount, 0)) AS FineCount,
                    SUM(ISNULL(WarningCount, 0)) AS WarningCount,
                    SUM(ISNULL(FineSumTotal, 0)) AS FineSumTotal,
                    SUM(ISNULL(StealingCount, 0)) AS StealingCount,
                    SUM(ISNULL(RegisteredCount, 0)) AS RegisteredCount
                    ,SUM(ISNULL(TrafficSafetyCount, 0)) AS TrafficSafetyCount
	                ,SUM(ISNULL(AccidentPreventionCount, 0)) AS AccidentPreventionCount
	                ,SUM(ISNULL(EnvironmentalProtectionCount, 0)) AS EnvironmentalProtectionCount
	                ,SUM(ISNULL(RegistrationRulesCount, 0)) AS RegistrationRulesCount
	                ,SUM(ISNULL(CheckupRulesCount, 0)) AS CheckupRulesCount
	                ,SUM(ISNULL(WithoutCertificateOrCategoryCount, 0)) AS WithoutCertificateOrCategoryCount
	                ,SUM(ISNULL(WithoutRegistrationDocumentCount, 0)) AS WithoutRegistrationDocumentCount
	                ,SUM(ISNULL(WithoutWaybillCount, 0)) AS WithoutWaybillCount
	                ,SUM(ISNULL(WithoutGrzCount, 0)) AS WithoutGrzCount
	                ,SUM(ISNULL(FalseRegistrationDataCount, 0)) AS FalseRegistrationDataCount
	                ,SUM(ISNULL(WithoutOsagoCount, 0)) AS WithoutOsagoCount
                FROM fnreportworkonline(null, {0}, {1})", beginDate, endDate).FirstOrDefault();
        }
    }
}
