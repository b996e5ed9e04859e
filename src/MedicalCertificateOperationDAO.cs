/*
 * Gives MedicalCertificateOperation records the charge-link handling of AbstractOperationDAO. Its
 * constructor needs a UnitOfWork rather than any UnitOfWorkBase.
 */
namespace IS.DaldeNia.DAL.Operation
{
	using IS.DaldeNia.DAL.Common;
	using IS.DaldeNia.Core.Data;
	using IS.DaldeNia.Platform.DAL.Common;
	 
	/// <summary>
	/// DAO  объекта "Основание для операции"
	/// </summary>
	public class MedicalCertificateOperationDAO : AbstractOperationDAO<MedicalCertificateOperation>
	{
		public MedicalCertificateOperationDAO(UnitOfWork context)
			: base(context)
		{
		}
	}
}
