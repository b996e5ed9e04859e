/*
 * A web-side subclass of WorkOnLineRaidEventTypeDAO that adds nothing beyond passing the unit of
 * work to its base.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidEventTypeWebDAO : WorkOnLineRaidEventTypeDAO
    {  
        public WorkOnLineRaidEventTypeWebDAO(UnitOfWorkBase context) : base(context)
        {
        }
    }
}
