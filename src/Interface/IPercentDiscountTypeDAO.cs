/*
 * Declares one lookup that returns a list of strings for a payment group and operation type pair.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.Operation.Interface
{
    public interface IPercentDiscountTypeDAO
    {
        List<string> Get(long paymentGroup_Id, long operationType_Id);
    }
}
