using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.Common;

using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCheckupOperationViewDAO : IS.DaldeNia.Platform.DAL.Common.AbstractRegisterDAO<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView>
    {
        public USMTCheckupOperationViewDAO(IS.DaldeNia.Platform.DAL.Common.UnitOfWorkBase context): base(context)
        {
        }
        protected override string orderBy
        {
            get
            {
                return "CreatedOn";
            }
        }
        protected override string registerName
        {
            get
            {
                return IS.DaldeNia.Platform.Core.Data.Consts.LogReportConsts.RegisterUSMTCheckupOperation;
            }
        }
        protected override string viewName
        {
            get
            {
                return "vwUSMTCheckupOperation";
            }
        }
        public override System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView> GetAll()
        {
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView>("select * from " + viewName).OrderByDescending<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView, System.Nullable<System.DateTime>>((IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView x) => x.CreatedOn).ToList<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView>();
        }
        public System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView> GetByDate(System.Nullable<long> inspectorate_id, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate)
        {
            System.Nullable<System.DateTime> startOfDay = DateHelper.StartOfDay(startDate);
            System.Nullable<System.DateTime> endOfDay = DateHelper.EndOfDay(endDate);
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView>("select * from " + viewName + " WHERE  (CreatedOn between {0} and {1}) AND ({2} IS NULL OR Inspectorate_Id = {2}) ", startOfDay, endOfDay, inspectorate_id).OrderByDescending<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView, System.Nullable<System.DateTime>>((IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView x) => x.CreatedOn).ToList<IS.DaldeNia.Platform.Core.Data.USMTCheckupOperationView>();
        }
    }
}
