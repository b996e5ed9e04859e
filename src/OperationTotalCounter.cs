using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
    /// <summary>
    /// Описывает класс для подсчета суммарных значений для журнала действий
    /// </summary>
    public class OperationTotalCounter : TotalCounterBase
    {
        /// <summary>
        /// Начислено
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// Оплачено
        /// </summary>
        public decimal? Paid { get; set; }

        /// <summary>
        /// Вк счет
        /// </summary>
        public decimal? RestWeb { get; set; }
    }
}
