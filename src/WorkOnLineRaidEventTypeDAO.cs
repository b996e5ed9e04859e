/*
 * Data access for WorkOnLineRaidEventType entities. Every operation comes from AbstractDAO, and
 * the unit of work is passed straight to it.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidEventTypeDAO : AbstractDAO<WorkOnLineRaidEventType>
    {
        public WorkOnLineRaidEventTypeDAO(UnitOfWorkBase context) : base(context)
        {
        }
    }
}
