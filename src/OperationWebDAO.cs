/*
 * Works out which paid action types apply to a special document, and loads an operation by id with
 * its inspector while wrapping any failure. GetPaymentsBySpecialDocument first settles on one
 * action type id. For checkup and act-of-checkup documents it reads flags from a JSON parameter
 * string. For the two mortgage document kinds it looks at the operation type. For all other
 * documents it asks ActionTypeDAO. It then passes that id to PaidActionTypeDAO on the same unit of
 * work. GetByIdParentType calls the inherited GetByIdWithInspector and rethrows any error as an
 * ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.DAL.Common;

using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// DAO для <см cref="Operation"/>
    /// </summary>
    public class OperationWebDAO : OperationDAO
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context"></param>
        public OperationWebDAO(UnitOfWorkBase context) : base(context) { }

        /// <summary>
        /// Возвращает список действий для указанного типа специального документа
        /// </summary>
        /// <param name="specialDocumentType_Id">Тип специального документа</param>
        /// <param name="param">Набор параметров</param>
        /// <param name="operationType_Id">тип операции</param>
        /// <returns>Список действий</returns>
        public List<PaidActionType> GetPaymentsBySpecialDocument(long specialDocumentType_Id, string param, long? operationType_Id = null)
        {
            // This can stay null only through ActionTypeDAO.GetActionTypeId. Every other branch
            // assigns a value, 0 included, so the lookup at the end still runs for them.
            long? actionTypeId;
            // Returned as is, empty, when no action type id was found.
            var paidActionTypes = new List<PaidActionType>();
            
            // A null param skips both flag branches, even for a checkup document. Such a document
            // then falls to the final else and is resolved by ActionTypeDAO.GetActionTypeId.
            if (param != null && specialDocumentType_Id == PlatformSpecialDocumentTypeConsts.Checkup)
            {   
                // param must be a JSON object with string values. Malformed JSON throws from
                // Newtonsoft, and nothing here catches it.
                var parameters = JsonConvert.DeserializeObject<Dictionary<string, string>>(param);

                // Keys are matched with case-sensitive string Equals, so "isTrailer" and
                // "IsNewTechnic" must be spelled exactly. A missing key yields the default pair,
                // whose Value is null.
                var istrailer = parameters.SingleOrDefault(x => x.Key.Equals("isTrailer"));
                var isNewTechnic = parameters.SingleOrDefault(x => x.Key.Equals("IsNewTechnic"));  
                
                // A missing IsNewTechnic is treated as "false", so the Equals calls below never
                // run on a null value.
                if (isNewTechnic.Value == null)
                {
                    isNewTechnic = new KeyValuePair<string, string>("IsNewTechnic", bool.FalseString.ToLower());
                }
                
                // Only the exact lowercase text "true" counts, so "True" or "1" act as false.
                // Example: {"isTrailer":"true","IsNewTechnic":"true"} gives
                // IssueCheckupForTrailerNewTechnic, while {"isTrailer":"false"} gives
                // IssueCheckup.
                if (istrailer.Value != null && istrailer.Value.Equals(bool.TrueString.ToLower()))
                {
                    actionTypeId = isNewTechnic.Value.Equals(bool.TrueString.ToLower())
                                           ? PlatformActionTypeConsts.IssueCheckupForTrailerNewTechnic
                                           : PlatformActionTypeConsts.IssueCheckupForTrailer;
                }
                else
                {
                    actionTypeId = isNewTechnic.Value.Equals(bool.TrueString.ToLower()) 
                                           ? PlatformActionTypeConsts.IssueCheckupNewTechnic
                                           : PlatformActionTypeConsts.IssueCheckup;
                }
            }

            else if (param != null && specialDocumentType_Id == PlatformSpecialDocumentTypeConsts.ActCheckup)
            {
                // Act-of-checkup documents use only the IsNewTechnic flag; any isTrailer entry is
                // ignored here.
                var parameters = JsonConvert.DeserializeObject<Dictionary<string, string>>(param);
                
                var isNewTechnic = parameters.SingleOrDefault(x => x.Key.Equals("IsNewTechnic"));  
                
                if (isNewTechnic.Value == null)
                {
                    isNewTechnic = new KeyValuePair<string, string>("IsNewTechnic", bool.FalseString.ToLower());
                }
                
                // Example: {"IsNewTechnic":"true"} gives ActCheckupNewTechnic, and an empty object
                // {} gives ActCheckup.
                actionTypeId = isNewTechnic.Value.Equals(bool.TrueString.ToLower())
                                       ? PlatformActionTypeConsts.ActCheckupNewTechnic
                                       : PlatformActionTypeConsts.ActCheckup;
            }
            else
            {
                // This is the default for the mortgage branches. If operationType_Id matches
                // neither case there, null included, the id stays 0. Since 0 has a value,
                // PaidActionTypeDAO.Get(0) is still called.
                actionTypeId = 0;

                // Both mortgage document kinds map by operation type. MortgageOperation gives the
                // matching ...Operation action. A fixed literal type, 33 for one car and 5 for a
                // group, gives the matching Issue... action.
                if (specialDocumentType_Id == PlatformSpecialDocumentTypeConsts.MortgageOneCar)
                {
                    if (operationType_Id == PlatformOperationTypeConsts.MortgageOperation)
                    {
                        actionTypeId = PlatformActionTypeConsts.MortgageOneCarOperation;
                    }
                    else if (operationType_Id == 33L)
                    {
                        actionTypeId = PlatformActionTypeConsts.IssueMortgageOneCar;
                    }
                }
                else if (specialDocumentType_Id == PlatformSpecialDocumentTypeConsts.MortgageGroup)
                {
                    if (operationType_Id == PlatformOperationTypeConsts.MortgageOperation)
                    {
                        actionTypeId = PlatformActionTypeConsts.MortgageGroupOperation;
                    }
                    else if (operationType_Id == 5L)
                    {
                        actionTypeId = PlatformActionTypeConsts.IssueMortgageGroup;
                    }
                }
                else
                {
                    // All remaining document types map directly through ActionTypeDAO, as do
                    // checkup types that arrive with a null param.
                    actionTypeId = ActionTypeDAO.GetActionTypeId(specialDocumentType_Id);
                }
            }

            if (actionTypeId.HasValue)
            {
                // Load is called before Get, each on its own PaidActionTypeDAO instance; both
                // instances share _unitOfWork.
                new PaidActionTypeDAO(_unitOfWork).Load();
                paidActionTypes = new PaidActionTypeDAO(_unitOfWork).Get(actionTypeId.Value);
            }
            return paidActionTypes;
        }

        /// <summary>
        /// Загрузка - получение из БД
        /// </summary>
        /// <param name="id">Id записи</param>
        /// <returns>Объект из БД</returns>
        public virtual IS.DaldeNia.Platform.Core.Data.Operation GetByIdParentType(long id)
        {
            // Any exception from GetByIdWithInspector is replaced by an ApplicationException. Its
            // message holds the runtime type of DbSetView and the GetFullMessage text. The
            // original exception is not attached as InnerException.
            try
            {
                return GetByIdWithInspector(id);
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format("Ошибка при получении объекта {0}.{1}", DbSetView.GetType(), e.GetFullMessage()));
            }
        }
    }
}
