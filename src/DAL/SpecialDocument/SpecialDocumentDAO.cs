using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.SpecialDocument
{
    /// <summary>
    /// Data access object of special document forms
    /// </summary>
    public class SpecialDocumentDAO : AbstractDAO<IS.DaldeNia.Platform.Core.Data.SpecialDocument>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        public SpecialDocumentDAO(UnitOfWorkBase context)
            : base(context)
        {
        }
    }
}
