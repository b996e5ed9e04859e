using System.Collections.Generic;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Special document form
    /// </summary>
    public class SpecialDocument
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Form number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Block of forms
        /// </summary>
        public virtual SpecialDocumentBlock SpecialDocumentBlock { get; set; }

        /// <summary>
        /// States of the form
        /// </summary>
        public virtual ICollection<SpecialDocumentState> SpecialDocumentState { get; set; } = new List<SpecialDocumentState>();
    }
}
