using System;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Operation
{
	/// <summary>
	/// DA объекта "основание для операции"
	/// </summary>
	public class AbstractOperationDAO<T> : AbstractOperationDAOPlatform<T> where T : Platform.Core.Data.Operation
	{
		public AbstractOperationDAO(UnitOfWorkBase context) : base(context)
		{
		}

		#region Методы

		/// <summary>
		/// Действия перед сохранением операции
		/// </summary>
		/// <param name="charge_Id">Идентификатор платежа начисления</param>
		/// <param name="oldCharge_Id">Старый идентификатор платежа начисления</param>
		/// <param name="operation_Id">Идентификатор операции</param>
		protected override void BeforeSaveOperation(Int64? charge_Id, Int64? oldCharge_Id, Int64 operation_Id)
		{
			// Шаг 1. Если платеж начисления был (изменили или удалили), то необходимо удалить ссылку с платежа
			if (oldCharge_Id.HasValue)
			{
				// Step 1 runs before step 2, so when the old and new charge are the same, the link
				// is cleared and then set again and is kept. Single throws if no charge has this
				// id.
				_unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Id == oldCharge_Id).Single().Operation_Id = null;
			}
			// Шаг 2. Если стал выбран платеж начисления, то добавить ссылку
			if (charge_Id.HasValue)
			{
				// Single throws if the selected charge does not exist. Only the tracked entity
				// changes here; nothing is written until the unit of work saves.
				_unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Id == charge_Id).Single().Operation_Id = operation_Id;
			}
		}

		/// <summary>
		/// Удалить ссылку в "Платеж начисления" на операции
		/// </summary>
		/// <param name="operation_Id">Операция</param>
		protected void DeleteGISGMPChargeReference(Int64 operation_Id)
		{
			// ToList loads every linked charge before any is changed, so the query is not
			// enumerated while entities are being modified. If no charge is linked, nothing
			// happens.
			foreach (var item in _unitOfWork.DbSet<GISGMPCharge>().Where(x => x.Operation_Id == operation_Id).ToList())
			{
				item.Operation_Id = null;
			}
		}

		#endregion
	}
}
