/*
 * Reads records from vwUSMTCommonCertificateOperation. It can return the full list or a date
 * range, both newest first, or one record found by surname, first name, middle name and birthday,
 * or by document series and number. All values reach the SQL as numbered placeholders passed to
 * the unit of work, not as concatenated text.
 */
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
    public class USMTCommonCertificateOperationViewDAO : AbstractDAO<USMTCommonCertificateOperationView>
    {
        public USMTCommonCertificateOperationViewDAO(UnitOfWorkBase context) : base(context)
        {
        }
        public List<USMTCommonCertificateOperationView> GetAll()
        {
            // Newest first is applied with LINQ after the query, because the SQL has no ORDER BY.
            return _unitOfWork.ExecuteQuery<USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation").OrderByDescending(x => x.CreatedOn).ToList();
        }
        public List<USMTCommonCertificateOperationView> GetByDate(DateTime? startDate, DateTime? endDate)
        {
            DateTime? startOfDay = DateHelper.StartOfDay(startDate);
            DateTime? endOfDay = DateHelper.EndOfDay(endDate);
            // The bounds are widened with StartOfDay and EndOfDay, so BETWEEN takes in whole
            // calendar days.
            return _unitOfWork.ExecuteQuery<USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE  (CreatedOn between {0} and {1})", startOfDay, endOfDay).OrderByDescending(x => x.CreatedOn).ToList();
        }
        public USMTCommonCertificateOperationView FindCertificateByFIO(string firstName, string lastName, string middleName, DateTime? birthday)
        {
            // The arguments go in the order lastName, firstName, middleName, birthday to match {0}
            // to {3}, which differs from the parameter order of the method. Only the first match
            // is kept, and the result is null when nothing matches.
            return _unitOfWork.ExecuteQuery<USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE LastName = {0} AND FirstName ={1} AND MiddleName ={2} AND Birthday = {3}", lastName, firstName, middleName, birthday).FirstOrDefault();
        }
        public USMTCommonCertificateOperationView FindCertificateByDocument(string series, string number)
        {
            // Both series and number must match exactly. The first matching record is returned, or
            // null if none matches.
            return _unitOfWork.ExecuteQuery<USMTCommonCertificateOperationView>("select * from vwUSMTCommonCertificateOperation WHERE DocumentSeries = {0} AND DocumentNumber ={1}", series, number).FirstOrDefault();
        }
    }
}
