namespace IS.DaldeNia.Platform.Core.Data.Consts
{
    /// <summary>
    /// Action types
    /// </summary>
    public static class PlatformActionTypeConsts
    {
        /// <summary>Checkup</summary>
        public const long IssueCheckup = 1;

        /// <summary>Checkup act</summary>
        public const long ActCheckup = 2;

        /// <summary>Checkup of new machinery</summary>
        public const long IssueCheckupNewTechnic = 3;

        /// <summary>Checkup act of new machinery</summary>
        public const long ActCheckupNewTechnic = 4;

        /// <summary>Checkup of a trailer</summary>
        public const long IssueCheckupForTrailer = 5;

        /// <summary>Checkup of a new trailer</summary>
        public const long IssueCheckupForTrailerNewTechnic = 6;

        /// <summary>Mortgage of one machine, issue</summary>
        public const long IssueMortgageOneCar = 7;

        /// <summary>Mortgage of a group of machines, issue</summary>
        public const long IssueMortgageGroup = 8;

        /// <summary>Mortgage of one machine</summary>
        public const long MortgageOneCarOperation = 9;

        /// <summary>Mortgage of a group of machines</summary>
        public const long MortgageGroupOperation = 10;

        /// <summary>Reissue of a registration plate</summary>
        public const long ReIssueGrz = 11;

        /// <summary>Machine passport</summary>
        public const long IssuePsm = 12;

        /// <summary>Registration certificate</summary>
        public const long IssueSvr = 13;

        /// <summary>Registration plate</summary>
        public const long IssueGrz = 14;

        /// <summary>Aggregate</summary>
        public const long IssueAggregate = 15;

        /// <summary>Certificate</summary>
        public const long IssueCertificate = 16;

        /// <summary>Temporary certificate</summary>
        public const long IssueTempCertificate = 17;

        /// <summary>Temporary resolution</summary>
        public const long IssueTimeResolution = 18;

        /// <summary>Transit plate</summary>
        public const long IssueTransit = 19;

        /// <summary>Protocol</summary>
        public const long Protocol = 20;

        /// <summary>Resolution</summary>
        public const long Resolution = 21;

        /// <summary>Admission ticket</summary>
        public const long IssueAdmissionTicket = 22;

        /// <summary>Taxi resolution</summary>
        public const long TaxiOperation = 23;

        /// <summary>Certificate of a part-time worker</summary>
        public const long CertificatePartTimeWorker = 24;

        /// <summary>Ban protocol</summary>
        public const long ProtocolBan = 25;

        /// <summary>Presentment</summary>
        public const long Presentment = 26;

        /// <summary>Administrative admonishment</summary>
        public const long AdministrativeAdmonishment = 27;

        /// <summary>Registration plate instead of a lost one</summary>
        public const long IssueGrzAttractionInsteadLost = 28;

        /// <summary>Duplicate registration certificate</summary>
        public const long IssueDuplicateSvrAttraction = 29;
    }
}
