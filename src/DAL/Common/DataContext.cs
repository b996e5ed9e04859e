using System;
using System.Data.Entity;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// The database context: entity X is stored in table XSet with key Id
    /// </summary>
    public class DataContext : DbContext
    {
        /// <summary>
        /// Name of the connection, resolved through the application's configuration
        /// </summary>
        public const string ConnectionName = "DaldeNia";

        static DataContext()
        {
            // The tables are created by the database's own schema.
            Database.SetInitializer<DataContext>(null);
        }

        /// <summary>
        /// Context on the named connection
        /// </summary>
        public DataContext()
            : base(ConnectionName)
        {
        }

        /// <summary>
        /// Maps the entities that the DAOs read and write
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            foreach (var type in new Type[] { typeof(ActionType), typeof(EcisExport), typeof(GISGMPCharge), typeof(MedicalCertificateOperation), typeof(Notification),
                typeof(OperationSpecialDocumentPurpose), typeof(PercentDiscountType), typeof(SubmittedDocumentType), typeof(TradingOrganizationIssueWaybill),
                typeof(USMTCarDeregistrationOperation), typeof(WorkOnLine), typeof(WorkOnLineRaid), typeof(WorkOnLineViolationType) })
                modelBuilder.RegisterEntityType(type);
            modelBuilder.Types().Configure(x => x.ToTable(x.ClrType.Name + "Set"));
            modelBuilder.Entity<ActionType>().HasMany(x => x.PaidActionType).WithOptional().HasForeignKey(x => x.ActionType_Id);
            modelBuilder.Entity<WorkOnLineRaid>().HasMany(x => x.OtherInspectors).WithOptional().HasForeignKey(x => x.Raid_Id);
        }
    }
}
