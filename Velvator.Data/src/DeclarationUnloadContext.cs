/*
 * Entity Framework context that exposes only DeclarationUnload rows but builds the same wide model
 * as DeclarationArrivalContext. It registers the identical list of mappings in the same order:
 * arrival, incident, staff, NCTS message and declaration types. As a result, an unload loaded here
 * can navigate to its arrival, incidents and declaration data without a second context. Connection
 * handling comes from BaseContext, parameterised with this class.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    /// <summary>
    /// The class passes itself as the BaseContext type argument, so base setup that depends on the
    /// context type refers to this class.
    /// </summary>
    public class DeclarationUnloadContext : BaseContext<DeclarationUnloadContext>
    {
        /// <summary>
        /// This is the only set, so other mapped types are reached through navigation properties or
        /// Set&lt;T&gt;() rather than through a named property.
        /// </summary>
        public DbSet<DeclarationUnload> DeclarationUnloads { get; set; }

        /// <summary>
        /// This runs once per context type when EF first builds the model, and the result is reused
        /// by later instances.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Arrival and incident types are mapped even though this context has no set for them,
            // so relationships from DeclarationUnload to them are part of the model.
            modelBuilder.Configurations.Add(new DeclarationArrivalMap());
            modelBuilder.Configurations.Add(new DAIncidentTransportEquipMap());
            modelBuilder.Configurations.Add(new DeclarationArrivalIncidentMap());
            modelBuilder.Configurations.Add(new DeclarationUnloadMap());
            modelBuilder.Configurations.Add(new DAIncidentGoodMap());
            modelBuilder.Configurations.Add(new DAIncidentSealMap());
            // Staff, account and role mappings let navigation properties to those entities resolve
            // inside this model.
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new UserRoleMap());
            // NCTS message mappings give access to message data and participants related to the
            // mapped records.
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new DAAuthorisationMap());
            // Declaration-graph mappings, listed exactly as in DeclarationArrivalContext, so a
            // change to one list needs the same change in the other to keep both models alike.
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
            // Non-arrival and discrepancy mappings close the declaration graph.
            modelBuilder.Configurations.Add(new DeclNonArrivalInfoMap());
            modelBuilder.Configurations.Add(new DeclNonArrivalRequestMap());
            modelBuilder.Configurations.Add(new DeclDiscrepancyMap());
        }
    }
}
