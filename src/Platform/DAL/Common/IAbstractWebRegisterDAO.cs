using System;
using System.Collections.Generic;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Paged reads of a register
    /// </summary>
    /// <typeparam name="T">View model</typeparam>
    public interface IAbstractWebRegisterDAO<T>
    {
        /// <summary>
        /// A page of rows; the rows whose Id is in selectedItemsId are marked IsChecked
        /// </summary>
        List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count, List<long> selectedItemsId);

        /// <summary>
        /// A page of rows with the totals of all rows
        /// </summary>
        List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out ITotalCounter count);

        /// <summary>
        /// A page of rows with the number of all rows
        /// </summary>
        List<T> GetWithPaging(long? Inspectorate_Id, DateTime? dateFrom, DateTime? dateTo, int start, int limit, string sort, string search, out int count);
    }
}
