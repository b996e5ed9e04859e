/*
 * Links extra inspectors to raids. One method returns the linked Inspector rows through a raw SQL
 * join, and the other returns the link records themselves through DbSetView.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine.Views;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using System.Linq.Expressions;
using IS.DaldeNia.Platform.Core.Data.Consts;
using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidOtherInspectorDAO : AbstractDAO<WorkOnLineRaidOtherInspector>
    {
        public WorkOnLineRaidOtherInspectorDAO(UnitOfWorkBase context) : base(context)
        {

        }

        public List<Inspector> GetOtherInspectorsByRaidId(long raidId)
        {
            // Selects every InspectorSet column for the inspectors linked to the raid in
            // WorkOnLineRaidOtherInspectorSet. An inspector linked twice to the same raid appears
            // twice.
            return _unitOfWork.ExecuteQuery<Inspector>("select ins.* from InspectorSet ins join WorkOnLineRaidOtherInspectorSet insr on insr.Inspector_Id = ins.Id where insr.Raid_Id = {0}", raidId).ToList();
        }

        public List<WorkOnLineRaidOtherInspector> GetByRaidId(long raidId)
        {
            return DbSetView.Where(x => x.Raid_Id == raidId).ToList();
        }
    }
}
