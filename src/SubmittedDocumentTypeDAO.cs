/*
 * Keeps SubmittedDocumentType rows in an in-memory list sorted by Name. Reads go through the
 * cached list instead of the database. Load must run before DbSetView or GetAll, because _list is
 * only assigned in Load.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common.Common.Interface;

namespace IS.DaldeNia.DAL.Operation
{
    public class SubmittedDocumentTypeDAO : AbstractDAO<SubmittedDocumentType>, IChacheDAO
    {
        #region Constructors (1) 

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SubmittedDocumentTypeDAO" />.
        /// </summary>
        public SubmittedDocumentTypeDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Загрузить данные в кэш
        /// </summary>
        public void Load()
        {
            // Reads the whole table once, ordered by Name, so later reads keep that order without
            // another query.
            _list = DbSet.OrderBy(x => x.Name).ToList();
        }

        #endregion Methods

        #region Overrides (2) 

        protected override IQueryable<SubmittedDocumentType> DbSetView
        {
            // Queries built on this view run against the cached list in memory and do not show
            // database changes made after the last Load.
            get { return _list.AsQueryable(); }
        }

        /// <summary>
        /// Все записи таблицы.
        /// </summary>
        /// <returns>Все записи таблицы.</returns>
        public override List<SubmittedDocumentType> GetAll()
        {
            // Returns a copy of the cached list in Name order. Adding or removing items in the
            // result leaves the cache unchanged.
            return DbSetView.ToList();
        }

        #endregion Overrides 
    }
}
