using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common.Common.Interface;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Operation
{
	/// <summary>
	/// DA объекта "Скидка в процентах"
	/// </summary>
	public class PercentDiscountTypeDAO : AbstractDAO<PercentDiscountType>, IChacheDAO , IPercentDiscountTypeDAO
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="context">Unit of Work</param>
		public PercentDiscountTypeDAO(UnitOfWorkBase context)
			: base(context)
		{
		}
		#region Методы

		/// <summary>
		/// Получить объект по идентификатору с подгрузкой ссылок
		/// </summary>
		/// <param name="id">Идентификатор объекта</param>
		/// <returns>Объект</returns>
		public override PercentDiscountType GetById(Int64 id)
		{
			try
			{
				// Single throws when the id is missing. Both references are loaded eagerly so they
				// can be read after the context is gone.
				return DbSet.Include(x => x.PaymentGroup).Include(x => x.OperationType).Single(x => x.Id == id);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(string.Format("Ошибка при получение объекта {0}.{1}", this.DbSetView.GetType(), ex.GetFullMessage()));
			}
		}

		/// <summary>
		/// Загрузить данные в список
		/// </summary>
		public void Load()
		{
			// Load must run before Get or DbSetView is used; until then _list is not filled here.
			// The data is a snapshot, so database changes made later are not seen until Load runs
			// again.
			_list = DbSet.Include(x => x.PaymentGroup).Include(x => x.OperationType).OrderByDescending(x => x.PercentDiscount).ToList();
		}

		/// <summary>
		/// Получить список скидок по указанным параметрам
		/// </summary>
		/// <param name="paymentGroup_Id">Идентификатор группы платежей</param>
		/// <param name="operationType_Id">Идентификатор типа операции</param>
		/// <returns>Список израсценок</returns>
		public List<string> Get(Int64 paymentGroup_Id, Int64 operationType_Id)
		{
			// "100%" always comes first, even when no discount matches. The matching rates then
			// follow in ascending order, for example 100%, 30%, 50%.
			var list = new List<string>() { "100%" }; 
				list.AddRange(_list
					.Where(x => x.PaymentGroup_Id == paymentGroup_Id && x.OperationType_Id == operationType_Id)
					.OrderBy(x => x.PercentDiscount)
					.Select(x => x.PercentDiscount +"%")
					.ToList()
				);
			return list;
		}
		#endregion

		#region Переопределенные методы и свойства

		/// <summary>
		/// Получить представление доступных объектов
		/// </summary>
		protected override IQueryable<PercentDiscountType> DbSetView
		{
			// Reads go to the cached list, not to the database. This means a base method that
			// queries DbSetView returns the state at the last Load.
			get { return _list.AsQueryable(); }
		}

		#endregion

	}
}
