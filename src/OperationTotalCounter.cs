namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// Описывает класс для подсчета суммарных значений для журнала действий
    /// </summary>
    public class OperationTotalCounter : IS.DaldeNia.Platform.DAL.Common.TotalCounterBase
    {
        /// <summary>
        /// Начислено
        /// </summary>
        public System.Nullable<decimal> Price { get; set; }

        /// <summary>
        /// Оплачено
        /// </summary>
        public System.Nullable<decimal> Paid { get; set; }

        /// <summary>
        /// Вк счет
        /// </summary>
        public System.Nullable<decimal> RestWeb { get; set; }
    }
}
