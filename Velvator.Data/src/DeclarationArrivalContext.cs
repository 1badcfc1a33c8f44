/*
 * Entity Framework context for arrival declarations and the records hanging off them: incidents
 * and their transport equipment, goods and seals, unloads and authorisations. OnModelCreating
 * registers a mapping for each of these and for many more entity types that have no set here:
 * staff and user accounts, NCTS messages and the full declaration graph. That lets queries and
 * includes follow navigation properties into those types. Connection setup is left to BaseContext,
 * which the class passes itself to as the type argument.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    /// <summary>
    /// The context type is its own BaseContext type argument, so any per-context-type setup in the
    /// base refers to this class.
    /// </summary>
    public class DeclarationArrivalContext : BaseContext<DeclarationArrivalContext>
    {
        /// <summary>
        /// Unlike the six sets below, this set is not virtual, so a subclass or mocking library
        /// cannot override it.
        /// </summary>
        public DbSet<DeclarationArrival> DeclarationArrivals { get; set; }
        /// <summary>
        /// Virtual sets can be overridden by a subclass, for example a test double that returns
        /// in-memory data.
        /// </summary>
        public virtual DbSet<DAIncidentTransportEquip> DAIncidentTransportEquips { get; set; }
        public virtual DbSet<DeclarationArrivalIncident> DeclarationArrivalIncidents { get; set; }
        public virtual DbSet<DeclarationUnload> DeclarationUnloads { get; set; }
        public virtual DbSet<DAIncidentGood> DAIncidentGoods { get; set; }
        public virtual DbSet<DAIncidentSeal> DAIncidentSeals { get; set; }
        public virtual DbSet<DAAuthorisation> DAAuthorisations { get; set; }

        /// <summary>
        /// EF calls this when it first builds the model for this context type and caches the
        /// result, so changes here apply to every instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each Add supplies an EntityTypeConfiguration that also brings its entity type into
            // the model, whether or not a DbSet exposes it.
            modelBuilder.Configurations.Add(new DeclarationArrivalMap());
            modelBuilder.Configurations.Add(new DAIncidentTransportEquipMap());
            modelBuilder.Configurations.Add(new DeclarationArrivalIncidentMap());
            modelBuilder.Configurations.Add(new DeclarationUnloadMap());
            modelBuilder.Configurations.Add(new DAIncidentGoodMap());
            modelBuilder.Configurations.Add(new DAIncidentSealMap());
            // Staff, account and role types are mapped here so that relationships from arrival
            // records to them resolve inside this model.
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new UserRoleMap());
            // NCTS message, participant and message-data mappings make the message types and their
            // relationships part of this context.
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new DAAuthorisationMap());
            // The Decl* mappings below cover the declaration itself and its consignment,
            // house-consignment, item, transport, guarantee and document children.
            modelBuilder.Configurations.Add(new DeclActiveBorderTransMeanMap());
            modelBuilder.Configurations.Add(new DeclAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new DeclAddSupplyChainActorMap());
            modelBuilder.Configurations.Add(new DeclAddtionalInfoMap());
            modelBuilder.Configurations.Add(new DeclarationMap());
            modelBuilder.Configurations.Add(new DeclAuthMap());
            modelBuilder.Configurations.Add(new DeclCIAdditionalInfoMap());
            modelBuilder.Configurations.Add(new DeclCIAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new DeclCIAdditSCActorMap());
            modelBuilder.Configurations.Add(new DeclCIPackagingMap());
            modelBuilder.Configurations.Add(new DeclCIPrevDocumentMap());
            modelBuilder.Configurations.Add(new DeclCISupportingDocumentMap());
            modelBuilder.Configurations.Add(new DeclCOExitMap());
            modelBuilder.Configurations.Add(new DeclConsignmentItemMap());
            modelBuilder.Configurations.Add(new DeclCOTransitMap());
            modelBuilder.Configurations.Add(new DeclCountryRoutingMap());
            modelBuilder.Configurations.Add(new DeclDepartureTransportMap());
            modelBuilder.Configurations.Add(new DeclGoodsReferenceMap());
            modelBuilder.Configurations.Add(new DeclGuaranteeMap());
            modelBuilder.Configurations.Add(new DeclGuaranteeReferenceMap());
            modelBuilder.Configurations.Add(new DeclHCAdditionalInfoMap());
            modelBuilder.Configurations.Add(new DeclHCAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new DeclHCAdditionalSCActorMap());
            modelBuilder.Configurations.Add(new DeclHCDepartureTransportMeanMap());
            modelBuilder.Configurations.Add(new DeclHCPrevDocumentMap());
            modelBuilder.Configurations.Add(new DeclHCSupportDocumentMap());
            modelBuilder.Configurations.Add(new DeclHCTransportDocumentMap());
            modelBuilder.Configurations.Add(new DeclHouseConsignmentMap());
            modelBuilder.Configurations.Add(new DeclPrevDocumentMap());
            modelBuilder.Configurations.Add(new DeclSealMap());
            modelBuilder.Configurations.Add(new DeclSupportDocumentMap());
            modelBuilder.Configurations.Add(new DeclTransportDocumentMap());
            modelBuilder.Configurations.Add(new DeclTransportEqupMap());
            modelBuilder.Configurations.Add(new DeclarationTypeMap());
            modelBuilder.Configurations.Add(new DeclCIDangerousGoodMap());
            modelBuilder.Configurations.Add(new DeclCITransportDocumentMap());
            // Non-arrival and discrepancy mappings complete the declaration graph that the arrival
            // and unload records can reach.
            modelBuilder.Configurations.Add(new DeclNonArrivalInfoMap());
            modelBuilder.Configurations.Add(new DeclNonArrivalRequestMap());
            modelBuilder.Configurations.Add(new DeclDiscrepancyMap());
        }
    }
}
