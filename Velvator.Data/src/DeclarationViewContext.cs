/*
 * Defines the Entity Framework context that exposes declarations in two shapes: the view type
 * behind Declarations and the full Declaration entity behind FullDeclarations. Its model is built
 * in OnModelCreating from explicit mapping classes. These cover the declaration's child records,
 * arrival incidents, employees and user accounts, and message records, so one context instance can
 * query any of them.
 */
using System.Data.Entity;
using Velvator.Model;
using System.Data.SqlClient;

namespace Velvator.Data
{
    public class DeclarationViewContext : BaseContext<DeclarationViewContext>
    {
        /// <summary>
        /// Queries on this set read vDeclaration, configured by vDeclarationMap. It is a different
        /// entity type from the one in FullDeclarations, so results from the two sets are not
        /// interchangeable.
        /// </summary>
        public DbSet<vDeclaration> Declarations { get; set; }

        /// <summary>
        /// Set for the Declaration entity itself, configured by DeclarationMap, which is registered
        /// below alongside the maps of its dependent types.
        /// </summary>
        public DbSet<Declaration> FullDeclarations { get; set; }

        /// <summary>
        /// Entity Framework calls this when it first builds the model for this context type and
        /// then caches that model. Edits here therefore apply on the next application run, not to
        /// each new context instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Every type configured here becomes part of the model even without a DbSet property.
            // The Decl and DAIncident types can still be reached through Set<T>() or through
            // navigation properties.
            modelBuilder.Configurations.Add(new vDeclarationMap());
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
            modelBuilder.Configurations.Add(new DAIncidentTransportEquipMap());
            modelBuilder.Configurations.Add(new DeclarationArrivalIncidentMap());
            modelBuilder.Configurations.Add(new DAIncidentGoodMap());
            modelBuilder.Configurations.Add(new DAIncidentSealMap());
            modelBuilder.Configurations.Add(new DeclCIDangerousGoodMap());
            modelBuilder.Configurations.Add(new DeclCITransportDocumentMap());
            modelBuilder.Configurations.Add(new DeclNonArrivalInfoMap());
            modelBuilder.Configurations.Add(new DeclNonArrivalRequestMap());

            // Employee and user account types share this model, so declaration queries can use
            // them without a second context.
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new UserRoleMap());

            // A new type only becomes part of this model once its configuration is registered in
            // this method.
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new DAAuthorisationMap());
            modelBuilder.Configurations.Add(new DeclDiscrepancyMap());
        }
    }
}
