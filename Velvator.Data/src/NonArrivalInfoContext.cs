/*
 * Entity Framework context that exposes only declaration non-arrival information as a set, yet its
 * model takes in mappings for the declaration tree, arrival incidents, authorisations,
 * discrepancies, employees, user accounts and NCTS messages. Every entity type whose map is added
 * belongs to this model, so it can be loaded through Set<T>() or through mapped relations even
 * without its own DbSet property. The model is built from the mappings added in OnModelCreating.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class NonArrivalInfoContext : BaseContext<NonArrivalInfoContext>
    {

        /// <summary>
        /// This is the only typed set, so queries on the other registered entities go through
        /// Set&lt;T&gt;() on this context.
        /// </summary>
        public DbSet<DeclNonArrivalInfo> NonArrivalInfos { get; set; }
        /// <summary>
        /// Entity Framework runs this when the model for this context type is first built, so a map
        /// left off this list is not applied here, even where another context registers the same
        /// class.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Map classes for the declaration and its nested parts start here and run through the
            // transport equipment map.
            modelBuilder.Configurations.Add(new DeclNonArrivalInfoMap());
            modelBuilder.Configurations.Add(new DeclActiveBorderTransMeanMap());
            modelBuilder.Configurations.Add(new DeclAdditionalReferenceMap());
            modelBuilder.Configurations.Add(new DeclAddSupplyChainActorMap());
            modelBuilder.Configurations.Add(new DeclAddtionalInfoMap());
            modelBuilder.Configurations.Add(new DeclarationMap());
            modelBuilder.Configurations.Add(new DeclarationArrivalMap());
            modelBuilder.Configurations.Add(new DeclarationUnloadMap());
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
            // These four maps configure arrival incidents together with their goods, seals and
            // transport equipment.
            modelBuilder.Configurations.Add(new DAIncidentTransportEquipMap());
            modelBuilder.Configurations.Add(new DeclarationArrivalIncidentMap());
            modelBuilder.Configurations.Add(new DAIncidentGoodMap());
            modelBuilder.Configurations.Add(new DAIncidentSealMap());
            modelBuilder.Configurations.Add(new DeclarationTypeMap());
            modelBuilder.Configurations.Add(new DeclCIDangerousGoodMap());
            modelBuilder.Configurations.Add(new DeclCITransportDocumentMap());
            modelBuilder.Configurations.Add(new DeclNonArrivalRequestMap());
            // Employee, user account and user role maps bring staff and login records into this
            // model as well.
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new UserRoleMap());

            // These three map classes are also registered by MessageContext, so NCTS messages,
            // their participants and their data are configured the same way in both contexts.
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new DAAuthorisationMap());
            modelBuilder.Configurations.Add(new DeclDiscrepancyMap());
        }
    }
}
