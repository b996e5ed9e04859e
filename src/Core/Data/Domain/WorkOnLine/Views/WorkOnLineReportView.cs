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
        public int? RaidCount { get; set; }

        /// <summary>
        /// Raids held jointly with the traffic police
        /// </summary>
        public int? JointlyWithGibddCount { get; set; }

        /// <summary>
        /// Raids held with other inspectors
        /// </summary>
        public int? WithOtherInspectorCount { get; set; }

        /// <summary>
        /// Raids with supernumerary inspectors
        /// </summary>
        public int? SupernumeraryCount { get; set; }

        /// <summary>
        /// Raids held jointly with the media
        /// </summary>
        public int? JointlyWithSmiCount { get; set; }

        /// <summary>
        /// Persons checked
        /// </summary>
        public int? TotalPersonCount { get; set; }

        /// <summary>
        /// Records of work on line
        /// </summary>
        public int? WorkOnLineCount { get; set; }

        /// <summary>
        /// Prescriptions
        /// </summary>
        public int? PrescriptionsCount { get; set; }

        /// <summary>
        /// Violations
        /// </summary>
        public int? ViolationCount { get; set; }

        /// <summary>
        /// Violators
        /// </summary>
        public int? ViolationPersonCount { get; set; }

        /// <summary>
        /// Violators who are officials
        /// </summary>
        public int? ViolationDolPersonCount { get; set; }

        /// <summary>
        /// Violators who are legal persons
        /// </summary>
        public int? ViolationJurPersonCount { get; set; }

        /// <summary>
        /// Violators who are natural persons
        /// </summary>
        public int? ViolationPhpPersonCount { get; set; }

        /// <summary>
        /// Fines
        /// </summary>
        public int? FineCount { get; set; }

        /// <summary>
        /// Warnings
        /// </summary>
        public int? WarningCount { get; set; }

        /// <summary>
        /// Sum of the fines
        /// </summary>
        public decimal? FineSumTotal { get; set; }

        /// <summary>
        /// Stolen machines found
        /// </summary>
        public int? StealingCount { get; set; }

        /// <summary>
        /// Machines registered
        /// </summary>
        public int? RegisteredCount { get; set; }

        /// <summary>
        /// Violations of traffic safety
        /// </summary>
        public int? TrafficSafetyCount { get; set; }

        /// <summary>
        /// Violations of accident prevention
        /// </summary>
        public int? AccidentPreventionCount { get; set; }

        /// <summary>
        /// Violations of environmental protection
        /// </summary>
        public int? EnvironmentalProtectionCount { get; set; }

        /// <summary>
        /// Violations of the registration rules
        /// </summary>
        public int? RegistrationRulesCount { get; set; }

        /// <summary>
        /// Violations of the checkup rules
        /// </summary>
        public int? CheckupRulesCount { get; set; }

        /// <summary>
        /// Drivers without a certificate or category
        /// </summary>
        public int? WithoutCertificateOrCategoryCount { get; set; }

        /// <summary>
        /// Machines without a registration document
        /// </summary>
        public int? WithoutRegistrationDocumentCount { get; set; }

        /// <summary>
        /// Machines without a waybill
        /// </summary>
        public int? WithoutWaybillCount { get; set; }

        /// <summary>
        /// Machines without a registration plate
        /// </summary>
        public int? WithoutGrzCount { get; set; }

        /// <summary>
        /// Machines with false registration data
        /// </summary>
        public int? FalseRegistrationDataCount { get; set; }

        /// <summary>
        /// Machines without third-party insurance
        /// </summary>
        public int? WithoutOsagoCount { get; set; }
    }
}
