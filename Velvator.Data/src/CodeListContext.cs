/*
 * Defines the Entity Framework context for code-list reference data. It exposes one DbSet per
 * code-list entity. When EF builds the model, it registers one mapping configuration for each
 * entity and then hands off to the base class. CodeListRepository creates and owns an instance of
 * this context, reads every set through AsNoTracking queries, and inserts into only three of them.
 * A new code list needs a DbSet property here and, unless EF's naming conventions are enough, a
 * map registered in OnModelCreating.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    /// <summary>
    /// Passes itself as the type argument of BaseContext; what the base adds is defined there. EF6
    /// fills in every public DbSet property when the context is constructed, so none of these
    /// properties needs an initialiser.
    /// </summary>
    public class CodeListContext : BaseContext<CodeListContext>
    {

        /// <summary>
        /// Each set maps one entity type to its table. CodeListRepository reads through these
        /// property names, so renaming a set means renaming its use there as well.
        /// </summary>
        public DbSet<CodeList> CodeLists { get; set; }
        public DbSet<CustomsOffice> CustomsOffices { get; set; }
        public DbSet<CORole> CORoles { get; set; }
        public DbSet<COCORole> COCORoles { get; set; }
        public DbSet<PackageCode> PackageCodes { get; set; }
        public DbSet<UNDG> UNDGs { get; set; }
        public DbSet<FormWP> FormWPs { get; set; }
        public DbSet<GuaranteeType> GuaranteeTypes { get; set; }
        public DbSet<Country> Countries { get; set; }
        public DbSet<LocationType> LocationTypes { get; set; }
        public DbSet<SpecMnt> SpecMnts { get; set; }
        public DbSet<DocType> DocTypes { get; set; }
        public DbSet<WasteMaterial> WasteMaterials { get; set; }
        public DbSet<CmmdCode> CmmdCodes { get; set; }
        public DbSet<SCIndicator> SCIndicators { get; set; }
        public DbSet<PrevDocType> PrevDocTypes { get; set; }
        public DbSet<CommTransitCountry> CommTransitCountries { get; set; }
        public DbSet<RepType> RepTypes { get; set; }
        public DbSet<Language> Languages { get; set; }
        public DbSet<DeclarationType> DeclarationTypes { get; set; }
        /// <summary>
        /// DeclarationType has three companion sets: Additional, Security and ItemLevel (further
        /// down). Each has its own entity type and its own map, so a change to one does not carry
        /// over to the others.
        /// </summary>
        public DbSet<DeclarationTypeAdditional> DeclarationTypeAdditionals { get; set; }
        public DbSet<DeclarationTypeSecurity> DeclarationTypeSecurities { get; set; }
        public DbSet<CommTransitNonEU> CommTransitNonEUs { get; set; }
        public DbSet<TrafficType> TrafficTypes { get; set; }
        public DbSet<SensitiveGoods> SensitiveGoods { get; set; }
        public DbSet<AdditionalInformation> AdditionalInformations { get; set; }
        public DbSet<AdditionalReference> AdditionalReferences { get; set; }
        public DbSet<AuthorisationTypeDeparture> AuthorisationTypeDepartures { get; set; }
        public DbSet<Currency> Currencies { get; set; }
        public DbSet<FuncErrorCode> FuncErrorCodes { get; set; }
        public DbSet<IncidentCode> IncidentCodes { get; set; }
        public DbSet<IncidentIdentification> IncidentIdentifications { get; set; }
        public DbSet<UnLocode> UnLocodes { get; set; }
        public DbSet<AuthorisationTypeDestination> AuthorisationTypeDestinations { get; set; }
        public DbSet<AddtSCActorRoleCode> AddtSCActorRoleCodes { get; set; }
        public DbSet<MethodOfPayment> MethodOfPayments { get; set; }
        public DbSet<MeansOfTransport> MeansOfTransports { get; set; }
        public DbSet<QualifierOfTheIdentification> QualifierOfTheIdentifications { get; set; }
        public DbSet<DeclarationTypeItemLevel> DeclarationTypeItemLevels { get; set; }
        public DbSet<MeasurementUnit> MeasurementUnits { get; set; }
        public DbSet<TransportDocType> TransportDocTypes { get; set; }

        /// <summary>
        /// Metoda pokrenuta prilikom kreiranja modela unutar baze
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each map is the entity configuration for one of the DbSet types above. EF6 runs this
            // method once per context type per application domain and caches the resulting model,
            // so a change to a map takes effect only after the application restarts.
            modelBuilder.Configurations.Add(new CodeListMap());
            modelBuilder.Configurations.Add(new CustomsOfficeMap());
            modelBuilder.Configurations.Add(new CORoleMap());
            modelBuilder.Configurations.Add(new COCORoleMap());
            modelBuilder.Configurations.Add(new PackageCodeMap());
            modelBuilder.Configurations.Add(new UNDGMap());
            modelBuilder.Configurations.Add(new FormWPMap());
            modelBuilder.Configurations.Add(new GuaranteeTypeMap());
            modelBuilder.Configurations.Add(new CountryMap());
            modelBuilder.Configurations.Add(new SpecMntMap());
            modelBuilder.Configurations.Add(new DocTypeMap());
            modelBuilder.Configurations.Add(new WasteMaterialMap());
            modelBuilder.Configurations.Add(new CmmdCodeMap());
            modelBuilder.Configurations.Add(new SCIndicatorMap());
            modelBuilder.Configurations.Add(new PrevDocTypeMap());
            modelBuilder.Configurations.Add(new CommTransitCountryMap());
            modelBuilder.Configurations.Add(new RepTypeMap());
            modelBuilder.Configurations.Add(new LanguageMap());
            modelBuilder.Configurations.Add(new DeclarationTypeMap());
            modelBuilder.Configurations.Add(new DeclarationTypeAdditionalMap());
            modelBuilder.Configurations.Add(new DeclarationTypeSecuritylMap());
            modelBuilder.Configurations.Add(new CommTransitNonEUMap());
            modelBuilder.Configurations.Add(new TrafficTypeMap());
            modelBuilder.Configurations.Add(new SensitiveGoodsMap());
            // Registration order does not have to follow the order of the DbSet properties. What
            // matters is that each entity type gets its map.
            modelBuilder.Configurations.Add(new LocationTypeMap());
            modelBuilder.Configurations.Add(new MethodOfPaymentMap());
            modelBuilder.Configurations.Add(new MeansOfTransportMap());
            modelBuilder.Configurations.Add(new QualifierOfTheIdentificationMap());
            modelBuilder.Configurations.Add(new AdditionalInformationMap());
            modelBuilder.Configurations.Add(new AdditionalReferenceMap());
            modelBuilder.Configurations.Add(new AuthorisationTypeDepartureMap());
            modelBuilder.Configurations.Add(new CurrencyMap());
            modelBuilder.Configurations.Add(new FuncErrorCodeMap());
            modelBuilder.Configurations.Add(new IncidentCodeMap());
            modelBuilder.Configurations.Add(new IncidentIdentificationMap());
            modelBuilder.Configurations.Add(new UnLocodeMap());
            modelBuilder.Configurations.Add(new AuthorisationTypeDestinationMap());
            modelBuilder.Configurations.Add(new AddtSCActorRoleCodeMap());
            modelBuilder.Configurations.Add(new DeclarationTypeItemLevelMap());
            modelBuilder.Configurations.Add(new MeasurementUnitMap());
            modelBuilder.Configurations.Add(new TransportDocTypeMap());

            // Called after all the registrations, so the base implementation sees a model that
            // already holds every map added above.
            base.OnModelCreating(modelBuilder);
        }
    }
}
