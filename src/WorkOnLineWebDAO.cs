/*
 * A web-side subclass of WorkOnLineDAO that only passes the unit of work to its base constructor.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineWebDAO : WorkOnLineDAO
    {  
        public WorkOnLineWebDAO(UnitOfWorkBase context) : base(context)
        {
        }
    }
}
