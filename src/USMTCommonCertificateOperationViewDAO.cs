using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCommonCertificateOperationViewDAO : IS.DaldeNia.Platform.DAL.Common.AbstractDAO<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>
    {
        public USMTCommonCertificateOperationViewDAO(IS.DaldeNia.Platform.DAL.Common.UnitOfWorkBase context): base(context)
        {
        }
        public System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView> GetAll()
        {
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation").OrderByDescending<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView, System.Nullable<System.DateTime>>((IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView x) => x.CreatedOn).ToList<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>();
        }
        public System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView> GetByDate(System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate)
        {
            System.Nullable<System.DateTime> startOfDay = DateHelper.StartOfDay(startDate);
            System.Nullable<System.DateTime> endOfDay = DateHelper.EndOfDay(endDate);
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE  (CreatedOn between {0} and {1})", startOfDay, endOfDay).OrderByDescending<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView, System.Nullable<System.DateTime>>((IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView x) => x.CreatedOn).ToList<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>();
        }
        public IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView FindCertificateByFIO(string firstName, string lastName, string middleName, System.Nullable<System.DateTime> birthday)
        {
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE LastName = {0} AND FirstName ={1} AND MiddleName ={2} AND Birthday = {3}", lastName, firstName, middleName, birthday).FirstOrDefault<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>();
        }
        public IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView FindCertificateByDocument(string series, string number)
        {
            return this._unitOfWork.ExecuteQuery<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE DocumentSeries = {0} AND DocumentNumber ={1}", series, number).FirstOrDefault<IS.DaldeNia.Platform.Core.Data.USMTCommonCertificateOperationView>();
        }
    }
}
