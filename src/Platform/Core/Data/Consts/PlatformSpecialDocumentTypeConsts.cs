namespace IS.DaldeNia.Platform.Core.Data.Consts
{
    /// <summary>
    /// Special document kinds
    /// </summary>
    public static class PlatformSpecialDocumentTypeConsts
    {
        /// <summary>Checkup</summary>
        public const long Checkup = 1;

        /// <summary>Checkup act</summary>
        public const long ActCheckup = 2;

        /// <summary>Mortgage of one machine</summary>
        public const long MortgageOneCar = 3;

        /// <summary>Mortgage of a group of machines</summary>
        public const long MortgageGroup = 4;

        /// <summary>Machine passport</summary>
        public const long Psm = 5;

        /// <summary>Registration certificate</summary>
        public const long Svr = 6;

        /// <summary>Registration plate</summary>
        public const long Grz = 7;

        /// <summary>Aggregate</summary>
        public const long Aggregate = 8;

        /// <summary>Certificate</summary>
        public const long Certificate = 9;

        /// <summary>Temporary certificate</summary>
        public const long TempCertificateIssueOperation = 10;

        /// <summary>Temporary resolution</summary>
        public const long TimeResolution = 11;

        /// <summary>Transit plate</summary>
        public const long Transit = 12;

        /// <summary>Protocol on a natural person</summary>
        public const long ProtocolPhysical = 13;

        /// <summary>Protocol on a legal person</summary>
        public const long ProtocolJuridical = 14;

        /// <summary>Resolution</summary>
        public const long Resolution = 15;

        /// <summary>Admission ticket</summary>
        public const long AdmissionTicket = 16;

        /// <summary>Certificate of an operation ban</summary>
        public const long CertificateAboutOperationBan = 17;

        /// <summary>Certificate of a process</summary>
        public const long CertificateAboutProcess = 18;

        /// <summary>Prescription</summary>
        public const long Prescription = 19;

        /// <summary>Laminating bag</summary>
        public const long LaminatingBag = 20;

        /// <summary>Taxi resolution</summary>
        public const long TaxiResolution = 21;

        /// <summary>Certificate of a part-time worker</summary>
        public const long CertificatePartTimeWorker = 22;

        /// <summary>Ban protocol</summary>
        public const long ProtocolBan = 23;

        /// <summary>Presentment</summary>
        public const long Presentment = 24;

        /// <summary>Administrative admonishment</summary>
        public const long AdministrativeAdmonishment = 25;

        /// <summary>Registration plate instead of a lost one</summary>
        public const long GrzAttraction = 26;

        /// <summary>Duplicate registration certificate</summary>
        public const long Drat = 27;
    }
}
