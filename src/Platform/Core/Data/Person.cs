namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Person
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Unique number of the person
        /// </summary>
        public long PersonNumber { get; set; }

        /// <summary>
        /// Inspectorate where the person is registered
        /// </summary>
        public long? Inspectorate_Id { get; set; }
    }
}
