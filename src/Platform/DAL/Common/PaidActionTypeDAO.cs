using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Data access object of paid action types, cached by Load
    /// </summary>
    public class PaidActionTypeDAO : AbstractDAO<PaidActionType>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        public PaidActionTypeDAO(UnitOfWorkBase context)
            : base(context)
        {
        }

        /// <summary>
        /// Loads every paid action type into the cache
        /// </summary>
        public void Load()
        {
            _list = DbSet.ToList();
        }

        /// <summary>
        /// Cached paid action types of an action type
        /// </summary>
        public List<PaidActionType> Get(long actionTypeId)
        {
            return _list.Where(x => x.ActionType_Id == actionTypeId).ToList();
        }
    }
}
