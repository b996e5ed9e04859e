namespace IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views
{
    /// <summary>
    /// Row of the report on work on line; a null count is an empty period
    /// </summary>
    public class WorkOnLineReportView
    {
        /// <summary>
        /// Code of the inspectorate; 0 in the total row
        /// </summary>
        public int InspectorateCode { get; set; }

        /// <summary>
        /// Inspectorate; null in the total row
        /// </summary>
        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public string InspectorateName { get; set; }

        /// <summary>
        /// RaidCount
        /// </summary>
        public decimal? RaidCount { get; set; }

        /// <summary>
        /// JointlyWithGibddCount
        /// </summary>
        public decimal? JointlyWithGibddCount { get; set; }

        /// <summary>
        /// WithOtherInspectorCount
        /// </summary>
        public decimal? WithOtherInspectorCount { get; set; }

        /// <summary>
        /// SupernumeraryCount
        /// </summary>
        public decimal? SupernumeraryCount { get; set; }

        /// <summary>
        /// JointlyWithSmiCount
        /// </summary>
        public decimal? JointlyWithSmiCount { get; set; }

        /// <summary>
        /// TotalPersonCount
        /// </summary>
        public decimal? TotalPersonCount { get; set; }

        /// <summary>
        /// WorkOnLineCount
        /// </summary>
        public decimal? WorkOnLineCount { get; set; }

        /// <summary>
        /// PrescriptionsCount
        /// </summary>
        public decimal? PrescriptionsCount { get; set; }

        /// <summary>
        /// ViolationCount
        /// </summary>
        public decimal? ViolationCount { get; set; }

        /// <summary>
        /// ViolationPersonCount
        /// </summary>
        public decimal? ViolationPersonCount { get; set; }

        /// <summary>
        /// ViolationDolPersonCount
        /// </summary>
        public decimal? ViolationDolPersonCount { get; set; }

        /// <summary>
        /// ViolationJurPersonCount
        /// </summary>
        public decimal? ViolationJurPersonCount { get; set; }

        /// <summary>
        /// ViolationPhpPersonCount
        /// </summary>
        public decimal? ViolationPhpPersonCount { get; set; }

        /// <summary>
        /// FineCount
        /// </summary>
        public decimal? FineCount { get; set; }

        /// <summary>
        /// WarningCount
        /// </summary>
        public decimal? WarningCount { get; set; }

        /// <summary>
        /// FineSumTotal
        /// </summary>
        public decimal? FineSumTotal { get; set; }

        /// <summary>
        /// StealingCount
        /// </summary>
        public decimal? StealingCount { get; set; }

        /// <summary>
        /// RegisteredCount
        /// </summary>
        public decimal? RegisteredCount { get; set; }

        /// <summary>
        /// TrafficSafetyCount
        /// </summary>
        public decimal? TrafficSafetyCount { get; set; }

        /// <summary>
        /// AccidentPreventionCount
        /// </summary>
        public decimal? AccidentPreventionCount { get; set; }

        /// <summary>
        /// EnvironmentalProtectionCount
        /// </summary>
        public decimal? EnvironmentalProtectionCount { get; set; }

        /// <summary>
        /// RegistrationRulesCount
        /// </summary>
        public decimal? RegistrationRulesCount { get; set; }

        /// <summary>
        /// CheckupRulesCount
        /// </summary>
        public decimal? CheckupRulesCount { get; set; }

        /// <summary>
        /// WithoutCertificateOrCategoryCount
        /// </summary>
        public decimal? WithoutCertificateOrCategoryCount { get; set; }

        /// <summary>
        /// WithoutRegistrationDocumentCount
        /// </summary>
        public decimal? WithoutRegistrationDocumentCount { get; set; }

        /// <summary>
        /// WithoutWaybillCount
        /// </summary>
        public decimal? WithoutWaybillCount { get; set; }

        /// <summary>
        /// WithoutGrzCount
        /// </summary>
        public decimal? WithoutGrzCount { get; set; }

        /// <summary>
        /// FalseRegistrationDataCount
        /// </summary>
        public decimal? FalseRegistrationDataCount { get; set; }

        /// <summary>
        /// WithoutOsagoCount
        /// </summary>
        public decimal? WithoutOsagoCount { get; set; }
    }
}
