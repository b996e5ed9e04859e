/*
 * Builds the SQL text that selects one inspectorate's checked operations over a date range. It
 * does this by calling the table function fnOperationFunctionWeb with values taken from a
 * RegisterQueryParam.
 */
using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common.DAL.Abstract;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.DAL.Operation
{
	/// <summary>
	/// Представление отобранных Операций другой Инспекции
	/// </summary>
	public class OperationOtherInspectorateViewNewDAO : AbstractViewSelectedItemsDAO<OperationView>
	{
		#region Конструктор

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="unitOfWork">Контекст</param>
		public OperationOtherInspectorateViewNewDAO(UnitOfWorkBase unitOfWork)
			:base(unitOfWork)
		{
		}
		#endregion

		#region Методы

		/// <summary>
		/// Получить строку запроса для отобранных
		/// </summary>
		/// <param name="param">Параметры</param>
		/// <returns>СТрока запроса для выборки отобранных</returns>
		protected override string GetCheckedQueryString(BaseQueryParam param)
		{
			// Only RegisterQueryParam carries the inspectorate and the dates, so any other
			// parameter type fails at once.
			if (!(param is RegisterQueryParam))
			{
				throw new Exception("Тип параметров не является RegisterQueryParam.");
			}
			var query = ((RegisterQueryParam)param);
			// Widening the range to the start and end of the day covers whole days. The
			// assignments also change the caller's parameter object.
			query.StartDate = query.StartDate.StartOfDay();
			query.EndDate = query.EndDate.EndOfDay();
 
			return _unitOfWork.BuildQueryString(@"SELECT * FROM dbo.[fnOperationFunctionWeb]({0}, {1}, {2})", query.inspectorate_Id, query.StartDate, query.EndDate);
		}

		
		#endregion
	}
}
