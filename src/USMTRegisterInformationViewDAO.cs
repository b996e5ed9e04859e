using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTRegisterInformationViewDAO : IS.DaldeNia.Platform.DAL.Common.AbstractDAO<IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView>
    {
        public USMTRegisterInformationViewDAO(IS.DaldeNia.Platform.DAL.Common.UnitOfWorkBase context): base(context)
        {
        }
        public System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView> GetByDate(System.Nullable<long> inspectorate_id, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate)
        {
            System.Nullable<System.DateTime> startOfDay = DateHelper.StartOfDay(startDate);
            System.Nullable<System.DateTime> endOfDay = DateHelper.EndOfDay(endDate);
            using (var uow = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
                return uow.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView>("select * from vwUSMTInformationMessage WHERE Inspectorate_Id = ISNULL({0}, Inspectorate_Id) and (CreatedOn between {1} and {2})", inspectorate_id, startOfDay, endOfDay).OrderBy((IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView x) => x.IsSent).ThenByDescending((IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView x) => x.CreatedOn).ToList<IS.DaldeNia.Platform.Core.Data.USMTInformationMessageView>();
        }
    }
}
