/*
 * Entity Framework 6 data context for customs declaration records. It exposes a DbSet for each
 * declaration entity. When the model is built it registers one mapping configuration per entity,
 * some with no DbSet here, and sets decimal precision for mass, quantity and rate columns. On
 * save, it first clears the IsChanged flag on every tracked entity derived from
 * StateTrackingEntity, then lets the base class write to the database. EF6 normally builds this
 * model once per context type and caches it, so OnModelCreating does not run for each new context
 * instance.
 */
using Velvator.Model;
using Velvator.Shared;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Velvator.Data
{
    /// <summary>
    /// The base class is given this context type as its own generic argument, and all persistence
    /// here passes through it after the overrides below.
    /// </summary>
    public class DeclarationContext : BaseContext<DeclarationContext>
    {
        /// <summary>
        /// Each DbSet lets callers query, add and remove one entity type, and its changes are
        /// tracked by this context until SaveChanges. The set names keep the spelling of the entity
        /// classes, such as Addtional and Equp.
        /// </summary>
        public DbSet<DeclActiveBorderTransMean> DeclActiveBorderTransMeans { get; set; }
        public DbSet<DeclAdditionalReference> DeclAdditionalReferences { get; set; }
        public DbSet<DeclAddSupplyChainActor> DeclAddSupplyChainActors { get; set; }
        public DbSet<DeclAddtionalInfo> DeclAddtionalInfoes { get; set; }
        public DbSet<Declaration> Declarations { get; set; }
        public DbSet<DeclarationArrival> DeclarationArrivals { get; set; }
        public DbSet<DeclarationType> DeclarationTypes { get; set; }
        public DbSet<DeclarationUnload> DeclarationUnloads { get; set; }
        public DbSet<DeclAuth> DeclAuths { get; set; }
        public DbSet<DeclCIAdditionalInfo> DeclCIAdditionalInfoes { get; set; }
        public DbSet<DeclCIAdditionalReference> DeclCIAdditionalReferences { get; set; }
        public DbSet<DeclCIAdditSCActor> DeclCIAdditSCActors { get; set; }
        public DbSet<DeclCIPackaging> DeclCIPackagings { get; set; }
        public DbSet<DeclCIPrevDocument> DeclCIPrevDocuments { get; set; }
        public DbSet<DeclCISupportingDocument> DeclCISupportingDocuments { get; set; }
        public DbSet<DeclCOExit> DeclCOExits { get; set; }
        public DbSet<DeclConsignmentItem> DeclConsignmentItems { get; set; }
        public DbSet<DeclCOTransit> DeclCOTransits { get; set; }
        public DbSet<DeclCountryRouting> DeclCountryRoutings { get; set; }
        public DbSet<DeclDepartureTransport> DeclDepartureTransports { get; set; }
        public DbSet<DeclGoodsReference> DeclGoodsReferences { get; set; }
        public DbSet<DeclGuarantee> DeclGuarantees { get; set; }
        public DbSet<DeclGuaranteeReference> DeclGuaranteeReferences { get; set; }
        public DbSet<DeclHCAdditionalInfo> DeclHCAdditionalInfoes { get; set; }
        public DbSet<DeclHCAdditionalReference> DeclHCAdditionalReferences { get; set; }
        public DbSet<DeclHCAdditionalSCActor> DeclHCAdditionalSCActors { get; set; }
        public DbSet<DeclHCDepartureTransportMean> DeclHCDepartureTransportMeans { get; set; }
        public DbSet<DeclHCPrevDocument> DeclHCPrevDocuments { get; set; }
        public DbSet<DeclHCSupportDocument> DeclHCSupportDocuments { get; set; }
        public DbSet<DeclHCTransportDocument> DeclHCTransportDocuments { get; set; }
        public DbSet<DeclHouseConsignment> DeclHouseConsignments { get; set; }
        public DbSet<DeclPrevDocument> DeclPrevDocuments { get; set; }
        public DbSet<DeclSeal> DeclSeals { get; set; }
        public DbSet<DeclSupportDocument> DeclSupportDocuments { get; set; }
        public DbSet<DeclTransportDocument> DeclTransportDocuments { get; set; }
        public DbSet<DeclTransportEqup> DeclTransportEqups { get; set; }
        public DbSet<DeclCIDangerousGood> DeclCIDangerousGoods { get; set; }
        public DbSet<DeclCITransportDocument> DeclCITransportDocuments { get; set; }
        public DbSet<DeclNonArrivalInfo> DeclNonArrivalInfoes { get; set; }
        public DbSet<DeclNonArrivalRequest> DeclNonArrivalRequests { get; set; }
        public DbSet<DeclDiscrepancy> DeclDiscrepancies { get; set; }
        /// <summary>
        /// Order matters only in that the precision calls come after the map registrations. A later
        /// fluent call on the same property overrides what a map class set for it.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Configurations.Add takes a type configuration object. Registering one puts its
            // entity type into the model even when this context declares no DbSet for it.
            modelBuilder.Configurations.Add(new Velvator.Model.DeclActiveBorderTransMeanMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclAddSupplyChainActorMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclAddtionalInfoMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclarationMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclarationArrivalMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclarationUnloadMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclAuthMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIAdditionalInfoMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIAdditSCActorMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIPackagingMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIPrevDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCISupportingDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCOExitMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclConsignmentItemMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCOTransitMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCountryRoutingMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclDepartureTransportMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclGoodsReferenceMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclGuaranteeMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclGuaranteeReferenceMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCAdditionalInfoMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCAdditionalSCActorMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCDepartureTransportMeanMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCPrevDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCSupportDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHCTransportDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclHouseConsignmentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclPrevDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclSealMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclSupportDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclTransportDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclTransportEqupMap());
            // The incident maps, like the user, employee, message and authorisation maps further
            // down, have no matching DbSet property. Their entities are still part of the model
            // and can be reached through Set<T>() or through navigation properties.
            modelBuilder.Configurations.Add(new Velvator.Model.DAIncidentTransportEquipMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclarationArrivalIncidentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DAIncidentGoodMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DAIncidentSealMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclarationTypeMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCIDangerousGoodMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclCITransportDocumentMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclNonArrivalInfoMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclNonArrivalRequestMap());
            modelBuilder.Configurations.Add(new Velvator.Model.EmployeeMap());
            modelBuilder.Configurations.Add(new Velvator.Model.UserAccountMap());
            modelBuilder.Configurations.Add(new Velvator.Model.UserRoleMap());
            modelBuilder.Configurations.Add(new Velvator.Model.NCTSMessageMap());
            modelBuilder.Configurations.Add(new Velvator.Model.MessageParticipantMap());
            modelBuilder.Configurations.Add(new Velvator.Model.NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DAAuthorisationMap());
            modelBuilder.Configurations.Add(new Velvator.Model.DeclDiscrepancyMap());


            // Without an explicit precision, EF6 maps decimal properties to decimal(18,2) by
            // convention, so a gross mass of 1.275 would lose its last digit. With (18,3) there
            // are 15 integer digits and 3 fractional ones, so the largest storable value is
            // 999,999,999,999,999.999, and any fourth or later fractional digit is not kept.
            modelBuilder.Entity<Declaration>()
                    .Property(x => x.TotalGrossMass)
                    .HasPrecision(18, 3);
            modelBuilder.Entity<DeclHouseConsignment>()
                    .Property(x => x.GrossMass)
                    .HasPrecision(18, 3);
            // The item-level gross mass uses the same precision as the consignment and declaration
            // totals, so item masses and the totals built from them keep matching numbers of
            // fractional digits.
            modelBuilder.Entity<DeclConsignmentItem>()
                    .Property(x => x.GrossMass)
                    .HasPrecision(18, 3);
            // Supplementary units are also held to three fractional digits. A value of 2.5 is
            // stored as 2.500.
            modelBuilder.Entity<DeclConsignmentItem>()
                    .Property(x => x.SupplementaryUnits)
                    .HasPrecision(18, 3);
            modelBuilder.Entity<DeclConsignmentItem>()
                    .Property(x => x.NetMass)
                    .HasPrecision(18, 3);
            // The exchange rate keeps six fractional digits, so a rate like 1.234567 is stored
            // exactly, and the integer part is limited to 12 digits.
            modelBuilder.Entity<DeclConsignmentItem>()
                    .Property(x => x.ExchangeRate)
                    .HasPrecision(18, 6);
            // Previous-document quantities use the same three-place scale as the masses above.
            modelBuilder.Entity<DeclCIPrevDocument>()
                    .Property(x => x.Quantity)
                    .HasPrecision(18, 3);
        }

        /// <summary>
        /// The IsChanged flags are reset before the database write, so they stay false even if
        /// base.SaveChanges throws and nothing is stored.
        /// </summary>
        public override int SaveChanges()
        {
            // With automatic change detection on, which is EF6's default, ChangeTracker.Entries()
            // runs DetectChanges first. The filter tests the runtime type, so subclasses of
            // StateTrackingEntity match, and entries in any state qualify: Added, Modified,
            // Deleted or Unchanged. The cast in Select cannot fail, because Where admits only
            // matching entities.
            foreach (var item in ChangeTracker.Entries().Where(e => e.Entity is StateTrackingEntity)
                .Select(x => (StateTrackingEntity)x.Entity))
            {
                // Clearing the flag touches only the in-memory object. Whether the new value
                // reaches the database depends on whether IsChanged is a mapped column.
                item.IsChanged = false;
            }

            // EF6 returns the number of state entries written to the database, and this method
            // passes that count back unchanged.
            var result = base.SaveChanges();
            return result;
        }
    }
}
