/*
 * Reads and writes action types and maps document kinds to action type identifiers. Instance reads
 * go through DbSetView, which loads each action type together with its PaidActionType. The static
 * helpers need no database: each compares the given document kind and new-technic flag with
 * constants and returns the matching action type constant. Some known kinds return null because
 * they have no action type, while kinds not listed throw NotSupportedException, so callers must
 * handle both outcomes.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace IS.DaldeNia.DAL.Operation
{
	using IS.DaldeNia.DAL.Common;
	using IS.DaldeNia.Core.Data;
	using IS.DaldeNia.Platform.DAL.Common;
    using IS.DaldeNia.Platform.Core.Data;
    using IS.DaldeNia.Core.Data.Consts;
    using IS.DaldeNia.Platform.Core.Data.Consts;
	 
    /// <summary>
    /// Объект доступа к данным типа действия
    /// </summary>
    public class ActionTypeDAO : AbstractDAO<ActionType>
	{
		#region Конструктор

        /// <summary>
        /// Объект доступа к данным типа действия
        /// </summary>
        /// <param name="context">Unit of Work</param>
		public ActionTypeDAO(UnitOfWorkBase context) : base(context)
		{
		}
		#endregion

		#region Методы

		/// <summary>
		/// Представление данных, используемое для чтения
		/// </summary>
		protected override IQueryable<ActionType> DbSetView
		{
			get
			{
				// Include makes the query load PaidActionType along with each action type, so
				// reads through this view get the related object without a second query.
				return DbSet.Include(x => x.PaidActionType);
			}
		}
		#endregion

		#region Статические методы

		/// <summary>
		/// Вывести идентификатор типа действия для техосмотра прицепа
		/// </summary>
		/// <param name="isNewTechnic">Новая техника</param>
		/// <returns>Идентификатор типа действия</returns>
		public static long? GetActionTypeForTrailerCheckupId(bool isNewTechnic)
		{
			// Only the flag decides the result: false gives the ordinary trailer checkup action
			// type, and true gives its new-technic variant.
			if (!isNewTechnic)
				return PlatformActionTypeConsts.IssueCheckupForTrailer;
			else
				return PlatformActionTypeConsts.IssueCheckupForTrailerNewTechnic;
		}

		/// <summary>
		/// Вывести идентификатор типа действия для перевыдачи ГРЗ
		/// </summary>
		/// <returns>Идентификатор типа действия</returns>
		public static long? GetActionTypeReissueGRZ()
		{
				// Takes no input and returns the same reissue constant on every call.
				return PlatformActionTypeConsts.ReIssueGrz;
		}
		
		/// <summary>
		/// Вывод идентификатора типа действия для операции "Технический осмотр"
		/// </summary>
		/// <param name="specialDocumentTypeId">Вид документа</param>
		/// <param name="isNewTechnic">Новая техника</param>
		/// <returns>Идентификатор</returns>
		public static Int64? GetActionTypeForCheckupId(Int64 specialDocumentTypeId, Boolean isNewTechnic)
		{
			// The flag is checked first and the document kind second, so each of the two supported
			// kinds has one action type per flag value; for example ActCheckup with isNewTechnic
			// true gives ActCheckupNewTechnic.
			if (!isNewTechnic)
			{
				if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Checkup)
					return PlatformActionTypeConsts.IssueCheckup;
				if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ActCheckup)
					return PlatformActionTypeConsts.ActCheckup;
			}
			else
			{
				if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Checkup)
					return PlatformActionTypeConsts.IssueCheckupNewTechnic;
				if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ActCheckup)
					return PlatformActionTypeConsts.ActCheckupNewTechnic;
			}
			// Any kind other than Checkup or ActCheckup falls through both branches and ends here,
			// whatever the flag is.
			throw new NotSupportedException("Неподдерживаемый вид specialDocumentTypeId.");
		}
		
		/// <summary>
		/// Вывод идентификатора типа действия для операции
		/// </summary>
		/// <param name="specialDocumentTypeId">Вид документа</param>
        /// <returns>Идентификатор типа действия</returns>
		public static Int64? GetActionTypeId(Int64 specialDocumentTypeId)
        {
			// Checks run top to bottom and the first matching kind wins. This mapping has no
			// new-technic distinction, so Checkup here always gives IssueCheckup, unlike
			// GetActionTypeForCheckupId.
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Psm)
				return PlatformActionTypeConsts.IssuePsm;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Svr)
				return PlatformActionTypeConsts.IssueSvr;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Grz)
				return PlatformActionTypeConsts.IssueGrz;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Checkup)
				return PlatformActionTypeConsts.IssueCheckup;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Aggregate)
				return PlatformActionTypeConsts.IssueAggregate;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.MortgageOneCar)
				return PlatformActionTypeConsts.IssueMortgageOneCar;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.MortgageGroup)
				return PlatformActionTypeConsts.IssueMortgageGroup;
		 	if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Certificate)
		 		return PlatformActionTypeConsts.IssueCertificate;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.TempCertificateIssueOperation)
				return PlatformActionTypeConsts.IssueTempCertificate;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.TimeResolution)
				return PlatformActionTypeConsts.IssueTimeResolution;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Transit)
				return PlatformActionTypeConsts.IssueTransit;
			// Physical and juridical protocols share one action type, so the result alone cannot
			// tell them apart.
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ProtocolPhysical || specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ProtocolJuridical)
				return PlatformActionTypeConsts.Protocol;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Resolution)
				return PlatformActionTypeConsts.Resolution;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.AdmissionTicket)
				return PlatformActionTypeConsts.IssueAdmissionTicket;
			// This kind and the next three are known but have no action type. They return null
			// rather than throwing, so a caller can tell them apart from kinds this method does
			// not know.
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.CertificateAboutOperationBan)
				return null;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.CertificateAboutProcess)
				return null;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Prescription)
				return null;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.LaminatingBag)
				return null;
			// The action type constant here does not share the document kind's name, as it does
			// for the Issue kinds above.
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.TaxiResolution)
				return PlatformActionTypeConsts.TaxiOperation;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.CertificatePartTimeWorker)
				return PlatformActionTypeConsts.CertificatePartTimeWorker;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ProtocolBan)
				return PlatformActionTypeConsts.ProtocolBan;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.ActCheckup)
				return PlatformActionTypeConsts.ActCheckup;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Presentment)
				return PlatformActionTypeConsts.Presentment;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.AdministrativeAdmonishment)
				return PlatformActionTypeConsts.AdministrativeAdmonishment;
			// GrzAttraction and Drat map to the issue-instead-of-lost and duplicate-attraction
			// action types, not to IssueGrz or IssueSvr.
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.GrzAttraction)
				return PlatformActionTypeConsts.IssueGrzAttractionInsteadLost;
			if (specialDocumentTypeId == PlatformSpecialDocumentTypeConsts.Drat)
				return PlatformActionTypeConsts.IssueDuplicateSvrAttraction;

			// Reached only when no branch matched. A new document kind needs its own branch above,
			// or a call with it throws here.
			throw new NotSupportedException("Неподдерживаемый вид specialDocumentTypeId.");
		}
		#endregion
	}
}
