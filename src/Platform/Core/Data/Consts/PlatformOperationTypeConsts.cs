namespace IS.DaldeNia.Platform.Core.Data.Consts
{
    /// <summary>
    /// Operation types
    /// </summary>
    public static class PlatformOperationTypeConsts
    {
        /// <summary>Mortgage</summary>
        public const long MortgageOperation = 34;

        /// <summary>Exam</summary>
        public const long Exam = 40;

        /// <summary>Practical exam</summary>
        public const long PracticalExam = 41;

        /// <summary>Theory exam</summary>
        public const long TheoryExam = 42;

        /// <summary>Theory exam on traffic rules</summary>
        public const long TheoryExamOnPDD = 43;

        /// <summary>Theory exam on safe use</summary>
        public const long TheoryExamOnSafetyUsing = 44;
    }
}
