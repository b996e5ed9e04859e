using System.ComponentModel.DataAnnotations.Schema;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Inspector
    /// </summary>
    public class Inspector
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Full name
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        [ForeignKey("Inspectorate")]
        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Inspectorate
        /// </summary>
        public virtual Inspectorate Inspectorate { get; set; }
    }
}
