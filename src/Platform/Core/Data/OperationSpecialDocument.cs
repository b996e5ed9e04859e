using System.ComponentModel.DataAnnotations.Schema;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Special document of an operation
    /// </summary>
    public class OperationSpecialDocument
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Operation
        /// </summary>
        [ForeignKey("Operation")]
        public long? Operation_Id { get; set; }

        /// <summary>
        /// Operation
        /// </summary>
        public virtual Operation Operation { get; set; }

        /// <summary>
        /// Special document form
        /// </summary>
        public virtual SpecialDocument SpecialDocument { get; set; }

        /// <summary>
        /// Special document kind
        /// </summary>
        public virtual SpecialDocumentType SpecialDocumentType { get; set; }
    }
}
