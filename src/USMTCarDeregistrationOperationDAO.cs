/*
 * Data access for car deregistration operations that adds nothing to AbstractDAO, so every read
 * and write is inherited over the unit of work passed to the constructor.
 */
using System.Data.Entity;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Exceptions;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCarDeregistrationOperationDAO : AbstractDAO<USMTCarDeregistrationOperation>
    {
        public USMTCarDeregistrationOperationDAO(UnitOfWorkBase context) : base(context)
        {
        }
    }
}
