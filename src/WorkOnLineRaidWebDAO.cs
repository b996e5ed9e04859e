/*
 * Data access for raids that eagerly loads each raid's event type and other inspectors, and hands
 * deletion to the base DAO.
 */
using System.Data.Entity;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidWebDAO : WorkOnLineRaidDAO
    {
        /// <summary>
        /// Entity Framework Include adds EventType and the OtherInspectors collection to queries
        /// built on this view, so callers receive them already loaded.
        /// </summary>
        protected override IQueryable<WorkOnLineRaid> DbSetView
        {
            get { return DbSet.Include(x => x.EventType).Include(x => x.OtherInspectors); }
        }

        public WorkOnLineRaidWebDAO(UnitOfWorkBase context) : base(context)
        {
        }

        public override void DeleteAndCommit(long id)
        {
            // A fresh WorkOnLineRaidDAO on the same unit of work performs the delete. Any virtual
            // members it uses, such as DbSetView, therefore resolve to the base versions, not the
            // Include-laden one above.
            new WorkOnLineRaidDAO(_unitOfWork).DeleteAndCommit(id);
        }
    }
}
