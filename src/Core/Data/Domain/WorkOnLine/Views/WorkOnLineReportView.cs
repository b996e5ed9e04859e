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
        /// Raids
        /// </summary>
        public decimal? RaidCount { get; set; }

        /// <summary>
        /// Raids held jointly with the traffic police
        /// </summary>
        public decimal? JointlyWithGibddCount { get; set; }

        /// <summary>
        /// Raids held with other inspectors
        /// </summary>
        public decimal? WithOtherInspectorCount { get; set; }

        /// <summary>
        /// Raids with supernumerary inspectors
        /// </summary>
        public decimal? SupernumeraryCount { get; set; }

        /// <summary>
        /// Raids held jointly with the media
        /// </summary>
        public decimal? JointlyWithSmiCount { get; set; }

        /// <summary>
        /// Persons checked
        /// </summary>
        public decimal? TotalPersonCount { get; set; }

        /// <summary>
        /// Records of work on line
        /// </summary>
        public decimal? WorkOnLineCount { get; set; }

        /// <summary>
        /// Prescriptions
        /// </summary>
        public decimal? PrescriptionsCount { get; set; }

        /// <summary>
        /// Violations
        /// </summary>
        public decimal? ViolationCount { get; set; }

        /// <summary>
        /// Violators
        /// </summary>
        public decimal? ViolationPersonCount { get; set; }

        /// <summary>
        /// Violators who are officials
        /// </summary>
        public decimal? ViolationDolPersonCount { get; set; }

        /// <summary>
        /// Violators who are legal persons
        /// </summary>
        public decimal? ViolationJurPersonCount { get; set; }

        /// <summary>
        /// Violators who are natural persons
        /// </summary>
        public decimal? ViolationPhpPersonCount { get; set; }

        /// <summary>
        /// Fines
        /// </summary>
        public decimal? FineCount { get; set; }

        /// <summary>
        /// Warnings
        /// </summary>
        public decimal? WarningCount { get; set; }

        /// <summary>
        /// Sum of the fines
        /// </summary>
        public decimal? FineSumTotal { get; set; }

        /// <summary>
        /// Stolen machines found
        /// </summary>
        public decimal? StealingCount { get; set; }

        /// <summary>
        /// Machines registered
        /// </summary>
        public decimal? RegisteredCount { get; set; }

        /// <summary>
        /// Violations of traffic safety
        /// </summary>
        public decimal? TrafficSafetyCount { get; set; }

        /// <summary>
        /// Violations of accident prevention
        /// </summary>
        public decimal? AccidentPreventionCount { get; set; }

        /// <summary>
        /// Violations of environmental protection
        /// </summary>
        public decimal? EnvironmentalProtectionCount { get; set; }

        /// <summary>
        /// Violations of the registration rules
        /// </summary>
        public decimal? RegistrationRulesCount { get; set; }

        /// <summary>
        /// Violations of the checkup rules
        /// </summary>
        public decimal? CheckupRulesCount { get; set; }

        /// <summary>
        /// Drivers without a certificate or category
        /// </summary>
        public decimal? WithoutCertificateOrCategoryCount { get; set; }

        /// <summary>
        /// Machines without a registration document
        /// </summary>
        public decimal? WithoutRegistrationDocumentCount { get; set; }

        /// <summary>
        /// Machines without a waybill
        /// </summary>
        public decimal? WithoutWaybillCount { get; set; }

        /// <summary>
        /// Machines without a registration plate
        /// </summary>
        public decimal? WithoutGrzCount { get; set; }

        /// <summary>
        /// Machines with false registration data
        /// </summary>
        public decimal? FalseRegistrationDataCount { get; set; }

        /// <summary>
        /// Machines without third-party insurance
        /// </summary>
        public decimal? WithoutOsagoCount { get; set; }
    }
}
