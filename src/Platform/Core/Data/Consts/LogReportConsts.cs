namespace IS.DaldeNia.Platform.Core.Data.Consts
{
    /// <summary>
    /// Register names in the read log
    /// </summary>
    public static class LogReportConsts
    {
        /// <summary>Operations</summary>
        public const string RegisterOperation = "Реестр операций";

        /// <summary>Notifications</summary>
        public const string RegisterNotification = "Реестр уведомлений";

        /// <summary>USMT deregistrations</summary>
        public const string RegisterUSMTCarDeregistration = "Реестр снятий с учета УСМТ";

        /// <summary>USMT checkups</summary>
        public const string RegisterUSMTCheckupOperation = "Реестр техосмотров УСМТ";

        /// <summary>Raids</summary>
        public const string WorkOnLineRaid = "Рейды";

        /// <summary>Work on line</summary>
        public const string WorkOnLine = "Работа на линии";
    }
}
