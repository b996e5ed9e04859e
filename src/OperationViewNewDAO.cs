using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common.DAL.Abstract;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.Operation
{
	/// <summary>
	/// Представление реестра Операций
	/// </summary>
	public class OperationViewNewDAO : AbstractViewRegisterDAO<OperationView>
	{
		#region Конструктор

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="unitOfWork">Unit of Work</param>
		public OperationViewNewDAO(UnitOfWorkBase unitOfWork)
			:base(unitOfWork)
		{
		}
		#endregion

		#region Свойства

		/// <summary>
		/// Имя отображения которого берутся данные
		/// </summary>
		protected override string viewName
		{
			// The register reads from this database view. Renaming the view breaks every register
			// query.
			get { return "vwOperation"; }
		}
		#endregion
	}
}
