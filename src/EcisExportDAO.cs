using System;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Operation
{
	/// <summary>
	/// DAO Объекта Ecis экспорта
	/// </summary>
	public class EcisExportDAO : AbstractDAO<EcisExport>
	{
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
		public EcisExportDAO(UnitOfWorkBase context)
			: base(context)
		{
		}

	    /// <summary>
	    /// Получить объект по идентификатору операции
	    /// </summary>
	    /// <param name="operation_id">Идентификатор операции</param>
	    /// <returns>Объект экспорта</returns>
	    public EcisExport GetByOperationId(Int64 operation_id)
		{
			try
			{
				// Returns null when the operation has no export. If there are several, only the
				// first that the database returns is used.
				return DbSet.FirstOrDefault(x => x.Operation_Id == operation_id);
			}
			catch (Exception ex)
			{
				// Any query failure is rethrown as ApplicationException with the full inner
				// message, so callers only need to catch one exception type.
				throw new ApplicationException(string.Format("Ошибка в методе GetByOperationId при получении объекта {0}.{1}", this.DbSetView.GetType(), ex.GetFullMessage()));
			}
		}

	    /// <summary>
	    /// Проверкаа на существование записей по идентификаторам операций
	    /// </summary>
	    /// <param name="operation_id">Идентификаторы операций</param>
	    /// <returns>Есть ли записи</returns>
	    public bool FindByOperationId(long[] operation_id)
	    {
	        try
	        {
	            // COUNT always yields one row, so First does not throw for an empty table; any
	            // count above zero means true.
	            return _unitOfWork.ExecuteQuery<Int32>(GetFindByOperationIdQuery(operation_id)).First() != 0;
	        }
	        catch (Exception ex)
	        {
	            throw new ApplicationException(string.Format("Ошибка в методе FindByOperationId при получении объекта {0}.{1}", this.DbSetView.GetType(), ex.GetFullMessage()));
	        }
	    }

        /// <summary>
		/// Получить строку для sql запроса
		/// </summary>
		/// <param name="operation_id">Идентификатор операции</param>
		/// <returns>строку для sql запроса</returns>
		protected string GetFindByOperationIdQuery(long[] operation_id)
		{
            // An empty array would produce "in ()", which is invalid SQL. The value 0 is used in
            // its place, so the query still runs and returns a count.
            string strOperation_Id = "0";
            if (operation_id.Length > 0)
            {
                 // The ids are written straight into the SQL text. For example {5, 7} gives
                 // "Operation_Id in (5,7)". A null array throws here.
                 strOperation_Id = string.Join(",", operation_id);
            }
		    return "SELECT COUNT (ID) FROM EcisExportSet WHERE Operation_Id in (" + strOperation_Id + ")" ;
		}

        /// <summary>
        /// Логика создания объекта
        /// </summary>
        /// <param name="operation_id">Идентификатор операции</param>
        /// <param name="inspector_id">Идентификатор инспектора</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns> Созданный объект</returns>
		public EcisExport Create(long? operation_id, long? inspector_id, string fileName)
		{
		    // The export time is the local server clock. The new object is only added to the set;
		    // saving is left to the caller.
		    var export = DbSet.Create();
		    export.Inspector_Id = inspector_id;
		    export.ExportDate = DateTime.Now;
		    export.Operation_Id = operation_id;
		    export.FileName = fileName; 
		    return Add(export);
		}

		/// <summary>
		/// Логика обновления объекта
		/// </summary>
		/// <param name="operation_id">Идентификатор операции</param>
		/// <param name="inspector_id">Идентификатор инспектора</param>
		/// <param name="fileName">Имя файла</param>
		public void Update(long? operation_id, long? inspector_id, string fileName)
		{
			// operation_id.Value throws if it is null. If the operation has no export,
			// GetByOperationId returns null and the next line throws NullReferenceException.
			EcisExport export = GetByOperationId( operation_id.Value);
			export.Inspector_Id = inspector_id;
			export.ExportDate = DateTime.Now;
			export.FileName = fileName;
		}
	}
}
