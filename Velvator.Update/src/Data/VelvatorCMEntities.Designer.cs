#pragma warning disable 1591

namespace Velvator.Data
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class VelvatorCMEntities : global::System.Data.Objects.ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new VelvatorCMEntities object using the connection string found in the 'VelvatorCMEntities' section of the application configuration file.
        /// </summary>
        public VelvatorCMEntities() : base("name=VelvatorCMEntities", "VelvatorCMEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new VelvatorCMEntities object.
        /// </summary>
        public VelvatorCMEntities(string connectionString) : base(connectionString, "VelvatorCMEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new VelvatorCMEntities object.
        /// </summary>
        public VelvatorCMEntities(global::System.Data.EntityClient.EntityConnection connection) : base(connection, "VelvatorCMEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        #endregion
    
        #region Partial Methods
    
        partial void OnContextCreated();
    
        #endregion
    
        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<AdditionalInformation> AdditionalInformations
        {
            get
            {
                if ((_AdditionalInformations == null))
                {
                    _AdditionalInformations = base.CreateObjectSet<AdditionalInformation>("AdditionalInformations");
                }
                return _AdditionalInformations;
            }
        }
        private global::System.Data.Objects.ObjectSet<AdditionalInformation> _AdditionalInformations;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<AdditionalReference> AdditionalReferences
        {
            get
            {
                if ((_AdditionalReferences == null))
                {
                    _AdditionalReferences = base.CreateObjectSet<AdditionalReference>("AdditionalReferences");
                }
                return _AdditionalReferences;
            }
        }
        private global::System.Data.Objects.ObjectSet<AdditionalReference> _AdditionalReferences;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<AuthorisationTypeDeparture> AuthorisationTypeDepartures
        {
            get
            {
                if ((_AuthorisationTypeDepartures == null))
                {
                    _AuthorisationTypeDepartures = base.CreateObjectSet<AuthorisationTypeDeparture>("AuthorisationTypeDepartures");
                }
                return _AuthorisationTypeDepartures;
            }
        }
        private global::System.Data.Objects.ObjectSet<AuthorisationTypeDeparture> _AuthorisationTypeDepartures;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<CmmdCode> CmmdCodes
        {
            get
            {
                if ((_CmmdCodes == null))
                {
                    _CmmdCodes = base.CreateObjectSet<CmmdCode>("CmmdCodes");
                }
                return _CmmdCodes;
            }
        }
        private global::System.Data.Objects.ObjectSet<CmmdCode> _CmmdCodes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<CodeList> CodeLists
        {
            get
            {
                if ((_CodeLists == null))
                {
                    _CodeLists = base.CreateObjectSet<CodeList>("CodeLists");
                }
                return _CodeLists;
            }
        }
        private global::System.Data.Objects.ObjectSet<CodeList> _CodeLists;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<CommTransitCountry> CommTransitCountries
        {
            get
            {
                if ((_CommTransitCountries == null))
                {
                    _CommTransitCountries = base.CreateObjectSet<CommTransitCountry>("CommTransitCountries");
                }
                return _CommTransitCountries;
            }
        }
        private global::System.Data.Objects.ObjectSet<CommTransitCountry> _CommTransitCountries;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<CommTransitNonEU> CommTransitNonEUs
        {
            get
            {
                if ((_CommTransitNonEUs == null))
                {
                    _CommTransitNonEUs = base.CreateObjectSet<CommTransitNonEU>("CommTransitNonEUs");
                }
                return _CommTransitNonEUs;
            }
        }
        private global::System.Data.Objects.ObjectSet<CommTransitNonEU> _CommTransitNonEUs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Country> Countries
        {
            get
            {
                if ((_Countries == null))
                {
                    _Countries = base.CreateObjectSet<Country>("Countries");
                }
                return _Countries;
            }
        }
        private global::System.Data.Objects.ObjectSet<Country> _Countries;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Currency> Currencies
        {
            get
            {
                if ((_Currencies == null))
                {
                    _Currencies = base.CreateObjectSet<Currency>("Currencies");
                }
                return _Currencies;
            }
        }
        private global::System.Data.Objects.ObjectSet<Currency> _Currencies;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<CustomsOffice> CustomsOffices
        {
            get
            {
                if ((_CustomsOffices == null))
                {
                    _CustomsOffices = base.CreateObjectSet<CustomsOffice>("CustomsOffices");
                }
                return _CustomsOffices;
            }
        }
        private global::System.Data.Objects.ObjectSet<CustomsOffice> _CustomsOffices;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DocField> DocFields
        {
            get
            {
                if ((_DocFields == null))
                {
                    _DocFields = base.CreateObjectSet<DocField>("DocFields");
                }
                return _DocFields;
            }
        }
        private global::System.Data.Objects.ObjectSet<DocField> _DocFields;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DocManual> DocManuals
        {
            get
            {
                if ((_DocManuals == null))
                {
                    _DocManuals = base.CreateObjectSet<DocManual>("DocManuals");
                }
                return _DocManuals;
            }
        }
        private global::System.Data.Objects.ObjectSet<DocManual> _DocManuals;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DocRule> DocRules
        {
            get
            {
                if ((_DocRules == null))
                {
                    _DocRules = base.CreateObjectSet<DocRule>("DocRules");
                }
                return _DocRules;
            }
        }
        private global::System.Data.Objects.ObjectSet<DocRule> _DocRules;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DocType> DocTypes
        {
            get
            {
                if ((_DocTypes == null))
                {
                    _DocTypes = base.CreateObjectSet<DocType>("DocTypes");
                }
                return _DocTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<DocType> _DocTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<GuaranteeType> GuaranteeTypes
        {
            get
            {
                if ((_GuaranteeTypes == null))
                {
                    _GuaranteeTypes = base.CreateObjectSet<GuaranteeType>("GuaranteeTypes");
                }
                return _GuaranteeTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<GuaranteeType> _GuaranteeTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<IncidentCode> IncidentCodes
        {
            get
            {
                if ((_IncidentCodes == null))
                {
                    _IncidentCodes = base.CreateObjectSet<IncidentCode>("IncidentCodes");
                }
                return _IncidentCodes;
            }
        }
        private global::System.Data.Objects.ObjectSet<IncidentCode> _IncidentCodes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<LocationType> LocationTypes
        {
            get
            {
                if ((_LocationTypes == null))
                {
                    _LocationTypes = base.CreateObjectSet<LocationType>("LocationTypes");
                }
                return _LocationTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<LocationType> _LocationTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<MeansOfTransport> MeansOfTransports
        {
            get
            {
                if ((_MeansOfTransports == null))
                {
                    _MeansOfTransports = base.CreateObjectSet<MeansOfTransport>("MeansOfTransports");
                }
                return _MeansOfTransports;
            }
        }
        private global::System.Data.Objects.ObjectSet<MeansOfTransport> _MeansOfTransports;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<MethodOfPayment> MethodOfPayments
        {
            get
            {
                if ((_MethodOfPayments == null))
                {
                    _MethodOfPayments = base.CreateObjectSet<MethodOfPayment>("MethodOfPayments");
                }
                return _MethodOfPayments;
            }
        }
        private global::System.Data.Objects.ObjectSet<MethodOfPayment> _MethodOfPayments;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PackageCode> PackageCodes
        {
            get
            {
                if ((_PackageCodes == null))
                {
                    _PackageCodes = base.CreateObjectSet<PackageCode>("PackageCodes");
                }
                return _PackageCodes;
            }
        }
        private global::System.Data.Objects.ObjectSet<PackageCode> _PackageCodes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PrevDocType> PrevDocTypes
        {
            get
            {
                if ((_PrevDocTypes == null))
                {
                    _PrevDocTypes = base.CreateObjectSet<PrevDocType>("PrevDocTypes");
                }
                return _PrevDocTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<PrevDocType> _PrevDocTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<RepType> RepTypes
        {
            get
            {
                if ((_RepTypes == null))
                {
                    _RepTypes = base.CreateObjectSet<RepType>("RepTypes");
                }
                return _RepTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<RepType> _RepTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SCIndicator> SCIndicators
        {
            get
            {
                if ((_SCIndicators == null))
                {
                    _SCIndicators = base.CreateObjectSet<SCIndicator>("SCIndicators");
                }
                return _SCIndicators;
            }
        }
        private global::System.Data.Objects.ObjectSet<SCIndicator> _SCIndicators;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<TrafficType> TrafficTypes
        {
            get
            {
                if ((_TrafficTypes == null))
                {
                    _TrafficTypes = base.CreateObjectSet<TrafficType>("TrafficTypes");
                }
                return _TrafficTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<TrafficType> _TrafficTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<UNDG> UNDGs
        {
            get
            {
                if ((_UNDGs == null))
                {
                    _UNDGs = base.CreateObjectSet<UNDG>("UNDGs");
                }
                return _UNDGs;
            }
        }
        private global::System.Data.Objects.ObjectSet<UNDG> _UNDGs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<UnLocode> UnLocodes
        {
            get
            {
                if ((_UnLocodes == null))
                {
                    _UnLocodes = base.CreateObjectSet<UnLocode>("UnLocodes");
                }
                return _UnLocodes;
            }
        }
        private global::System.Data.Objects.ObjectSet<UnLocode> _UnLocodes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<WasteMaterial> WasteMaterials
        {
            get
            {
                if ((_WasteMaterials == null))
                {
                    _WasteMaterials = base.CreateObjectSet<WasteMaterial>("WasteMaterials");
                }
                return _WasteMaterials;
            }
        }
        private global::System.Data.Objects.ObjectSet<WasteMaterial> _WasteMaterials;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<IncidentIdentification> IncidentIdentifications
        {
            get
            {
                if ((_IncidentIdentifications == null))
                {
                    _IncidentIdentifications = base.CreateObjectSet<IncidentIdentification>("IncidentIdentifications");
                }
                return _IncidentIdentifications;
            }
        }
        private global::System.Data.Objects.ObjectSet<IncidentIdentification> _IncidentIdentifications;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<QualifierOfTheIdentification> QualifierOfTheIdentifications
        {
            get
            {
                if ((_QualifierOfTheIdentifications == null))
                {
                    _QualifierOfTheIdentifications = base.CreateObjectSet<QualifierOfTheIdentification>("QualifierOfTheIdentifications");
                }
                return _QualifierOfTheIdentifications;
            }
        }
        private global::System.Data.Objects.ObjectSet<QualifierOfTheIdentification> _QualifierOfTheIdentifications;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SpecMnt> SpecMnts
        {
            get
            {
                if ((_SpecMnts == null))
                {
                    _SpecMnts = base.CreateObjectSet<SpecMnt>("SpecMnts");
                }
                return _SpecMnts;
            }
        }
        private global::System.Data.Objects.ObjectSet<SpecMnt> _SpecMnts;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<AppSetting> AppSettings
        {
            get
            {
                if ((_AppSettings == null))
                {
                    _AppSettings = base.CreateObjectSet<AppSetting>("AppSettings");
                }
                return _AppSettings;
            }
        }
        private global::System.Data.Objects.ObjectSet<AppSetting> _AppSettings;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DeclarationType> DeclarationTypes
        {
            get
            {
                if ((_DeclarationTypes == null))
                {
                    _DeclarationTypes = base.CreateObjectSet<DeclarationType>("DeclarationTypes");
                }
                return _DeclarationTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<DeclarationType> _DeclarationTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Language> Languages
        {
            get
            {
                if ((_Languages == null))
                {
                    _Languages = base.CreateObjectSet<Language>("Languages");
                }
                return _Languages;
            }
        }
        private global::System.Data.Objects.ObjectSet<Language> _Languages;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DeclarationTypeAdditional> DeclarationTypeAdditionals
        {
            get
            {
                if ((_DeclarationTypeAdditionals == null))
                {
                    _DeclarationTypeAdditionals = base.CreateObjectSet<DeclarationTypeAdditional>("DeclarationTypeAdditionals");
                }
                return _DeclarationTypeAdditionals;
            }
        }
        private global::System.Data.Objects.ObjectSet<DeclarationTypeAdditional> _DeclarationTypeAdditionals;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DeclarationTypeItemLevel> DeclarationTypeItemLevels
        {
            get
            {
                if ((_DeclarationTypeItemLevels == null))
                {
                    _DeclarationTypeItemLevels = base.CreateObjectSet<DeclarationTypeItemLevel>("DeclarationTypeItemLevels");
                }
                return _DeclarationTypeItemLevels;
            }
        }
        private global::System.Data.Objects.ObjectSet<DeclarationTypeItemLevel> _DeclarationTypeItemLevels;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<FuncErrorCode> FuncErrorCodes
        {
            get
            {
                if ((_FuncErrorCodes == null))
                {
                    _FuncErrorCodes = base.CreateObjectSet<FuncErrorCode>("FuncErrorCodes");
                }
                return _FuncErrorCodes;
            }
        }
        private global::System.Data.Objects.ObjectSet<FuncErrorCode> _FuncErrorCodes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<MeasurementUnit> MeasurementUnits
        {
            get
            {
                if ((_MeasurementUnits == null))
                {
                    _MeasurementUnits = base.CreateObjectSet<MeasurementUnit>("MeasurementUnits");
                }
                return _MeasurementUnits;
            }
        }
        private global::System.Data.Objects.ObjectSet<MeasurementUnit> _MeasurementUnits;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<NotificationType> NotificationTypes
        {
            get
            {
                if ((_NotificationTypes == null))
                {
                    _NotificationTypes = base.CreateObjectSet<NotificationType>("NotificationTypes");
                }
                return _NotificationTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<NotificationType> _NotificationTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SensitiveGood> SensitiveGoods
        {
            get
            {
                if ((_SensitiveGoods == null))
                {
                    _SensitiveGoods = base.CreateObjectSet<SensitiveGood>("SensitiveGoods");
                }
                return _SensitiveGoods;
            }
        }
        private global::System.Data.Objects.ObjectSet<SensitiveGood> _SensitiveGoods;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<TransportDocType> TransportDocTypes
        {
            get
            {
                if ((_TransportDocTypes == null))
                {
                    _TransportDocTypes = base.CreateObjectSet<TransportDocType>("TransportDocTypes");
                }
                return _TransportDocTypes;
            }
        }
        private global::System.Data.Objects.ObjectSet<TransportDocType> _TransportDocTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<AuthorisationTypeDestination> AuthorisationTypeDestinations
        {
            get
            {
                if ((_AuthorisationTypeDestinations == null))
                {
                    _AuthorisationTypeDestinations = base.CreateObjectSet<AuthorisationTypeDestination>("AuthorisationTypeDestinations");
                }
                return _AuthorisationTypeDestinations;
            }
        }
        private global::System.Data.Objects.ObjectSet<AuthorisationTypeDestination> _AuthorisationTypeDestinations;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AdditionalInformations EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAdditionalInformations(AdditionalInformation additionalInformation)
        {
            base.AddObject("AdditionalInformations", additionalInformation);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AdditionalReferences EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAdditionalReferences(AdditionalReference additionalReference)
        {
            base.AddObject("AdditionalReferences", additionalReference);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AuthorisationTypeDepartures EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAuthorisationTypeDepartures(AuthorisationTypeDeparture authorisationTypeDeparture)
        {
            base.AddObject("AuthorisationTypeDepartures", authorisationTypeDeparture);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CmmdCodes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCmmdCodes(CmmdCode cmmdCode)
        {
            base.AddObject("CmmdCodes", cmmdCode);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CodeLists EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCodeLists(CodeList codeList)
        {
            base.AddObject("CodeLists", codeList);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CommTransitCountries EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCommTransitCountries(CommTransitCountry commTransitCountry)
        {
            base.AddObject("CommTransitCountries", commTransitCountry);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CommTransitNonEUs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCommTransitNonEUs(CommTransitNonEU commTransitNonEU)
        {
            base.AddObject("CommTransitNonEUs", commTransitNonEU);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Countries EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCountries(Country country)
        {
            base.AddObject("Countries", country);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Currencies EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCurrencies(Currency currency)
        {
            base.AddObject("Currencies", currency);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the CustomsOffices EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCustomsOffices(CustomsOffice customsOffice)
        {
            base.AddObject("CustomsOffices", customsOffice);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DocFields EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDocFields(DocField docField)
        {
            base.AddObject("DocFields", docField);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DocManuals EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDocManuals(DocManual docManual)
        {
            base.AddObject("DocManuals", docManual);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DocRules EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDocRules(DocRule docRule)
        {
            base.AddObject("DocRules", docRule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DocTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDocTypes(DocType docType)
        {
            base.AddObject("DocTypes", docType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the GuaranteeTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToGuaranteeTypes(GuaranteeType guaranteeType)
        {
            base.AddObject("GuaranteeTypes", guaranteeType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the IncidentCodes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToIncidentCodes(IncidentCode incidentCode)
        {
            base.AddObject("IncidentCodes", incidentCode);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the LocationTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToLocationTypes(LocationType locationType)
        {
            base.AddObject("LocationTypes", locationType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MeansOfTransports EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeansOfTransports(MeansOfTransport meansOfTransport)
        {
            base.AddObject("MeansOfTransports", meansOfTransport);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MethodOfPayments EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMethodOfPayments(MethodOfPayment methodOfPayment)
        {
            base.AddObject("MethodOfPayments", methodOfPayment);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PackageCodes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPackageCodes(PackageCode packageCode)
        {
            base.AddObject("PackageCodes", packageCode);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PrevDocTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPrevDocTypes(PrevDocType prevDocType)
        {
            base.AddObject("PrevDocTypes", prevDocType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RepTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRepTypes(RepType repType)
        {
            base.AddObject("RepTypes", repType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SCIndicators EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSCIndicators(SCIndicator sCIndicator)
        {
            base.AddObject("SCIndicators", sCIndicator);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the TrafficTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTrafficTypes(TrafficType trafficType)
        {
            base.AddObject("TrafficTypes", trafficType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the UNDGs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUNDGs(UNDG uNDG)
        {
            base.AddObject("UNDGs", uNDG);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the UnLocodes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUnLocodes(UnLocode unLocode)
        {
            base.AddObject("UnLocodes", unLocode);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the WasteMaterials EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWasteMaterials(WasteMaterial wasteMaterial)
        {
            base.AddObject("WasteMaterials", wasteMaterial);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the IncidentIdentifications EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToIncidentIdentifications(IncidentIdentification incidentIdentification)
        {
            base.AddObject("IncidentIdentifications", incidentIdentification);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the QualifierOfTheIdentifications EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToQualifierOfTheIdentifications(QualifierOfTheIdentification qualifierOfTheIdentification)
        {
            base.AddObject("QualifierOfTheIdentifications", qualifierOfTheIdentification);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SpecMnts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSpecMnts(SpecMnt specMnt)
        {
            base.AddObject("SpecMnts", specMnt);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AppSettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAppSettings(AppSetting appSetting)
        {
            base.AddObject("AppSettings", appSetting);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DeclarationTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDeclarationTypes(DeclarationType declarationType)
        {
            base.AddObject("DeclarationTypes", declarationType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Languages EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToLanguages(Language language)
        {
            base.AddObject("Languages", language);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DeclarationTypeAdditionals EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDeclarationTypeAdditionals(DeclarationTypeAdditional declarationTypeAdditional)
        {
            base.AddObject("DeclarationTypeAdditionals", declarationTypeAdditional);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DeclarationTypeItemLevels EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDeclarationTypeItemLevels(DeclarationTypeItemLevel declarationTypeItemLevel)
        {
            base.AddObject("DeclarationTypeItemLevels", declarationTypeItemLevel);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the FuncErrorCodes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFuncErrorCodes(FuncErrorCode funcErrorCode)
        {
            base.AddObject("FuncErrorCodes", funcErrorCode);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MeasurementUnits EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeasurementUnits(MeasurementUnit measurementUnit)
        {
            base.AddObject("MeasurementUnits", measurementUnit);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the NotificationTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToNotificationTypes(NotificationType notificationType)
        {
            base.AddObject("NotificationTypes", notificationType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SensitiveGoods EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSensitiveGoods(SensitiveGood sensitiveGood)
        {
            base.AddObject("SensitiveGoods", sensitiveGood);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the TransportDocTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTransportDocTypes(TransportDocType transportDocType)
        {
            base.AddObject("TransportDocTypes", transportDocType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the AuthorisationTypeDestinations EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAuthorisationTypeDestinations(AuthorisationTypeDestination authorisationTypeDestination)
        {
            base.AddObject("AuthorisationTypeDestinations", authorisationTypeDestination);
        }

        #endregion
    }

    #endregion
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="AdditionalInformation")]
    [global::System.Serializable()]
    public partial class AdditionalInformation : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdditionalInformation object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static AdditionalInformation CreateAdditionalInformation(global::System.String code, global::System.String descr)
        {
            AdditionalInformation additionalInformation = new AdditionalInformation();
            additionalInformation.Code = code;
            additionalInformation.Descr = descr;
            return additionalInformation;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    OnCodeChanging(value);
                    ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                    OnCodeChanged();
                }
            }
        }
        private global::System.String _Code;
        partial void OnCodeChanging(global::System.String value);
        partial void OnCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                OnDescrChanging(value);
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
                OnDescrChanged();
            }
        }
        private global::System.String _Descr;
        partial void OnDescrChanging(global::System.String value);
        partial void OnDescrChanged();

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="AdditionalReference")]
    [global::System.Serializable()]
    public partial class AdditionalReference : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdditionalReference object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static AdditionalReference CreateAdditionalReference(global::System.String code, global::System.String descr)
        {
            AdditionalReference additionalReference = new AdditionalReference();
            additionalReference.Code = code;
            additionalReference.Descr = descr;
            return additionalReference;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    OnCodeChanging(value);
                    ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                    OnCodeChanged();
                }
            }
        }
        private global::System.String _Code;
        partial void OnCodeChanging(global::System.String value);
        partial void OnCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                OnDescrChanging(value);
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
                OnDescrChanged();
            }
        }
        private global::System.String _Descr;
        partial void OnDescrChanging(global::System.String value);
        partial void OnDescrChanged();

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="AppSetting")]
    [global::System.Serializable()]
    public partial class AppSetting : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AppSetting object.
        /// </summary>
        /// <param name="parameterID">Initial value of the ParameterID property.</param>
        /// <param name="paramName">Initial value of the ParamName property.</param>
        /// <param name="paramValue">Initial value of the ParamValue property.</param>
        /// <param name="paramType">Initial value of the ParamType property.</param>
        public static AppSetting CreateAppSetting(global::System.String parameterID, global::System.String paramName, global::System.String paramValue, global::System.String paramType)
        {
            AppSetting appSetting = new AppSetting();
            appSetting.ParameterID = parameterID;
            appSetting.ParamName = paramName;
            appSetting.ParamValue = paramValue;
            appSetting.ParamType = paramType;
            return appSetting;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParameterID
        {
            get
            {
                return _ParameterID;
            }
            set
            {
                if (_ParameterID != value)
                {
                    OnParameterIDChanging(value);
                    ReportPropertyChanging("ParameterID");
                    _ParameterID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("ParameterID");
                    OnParameterIDChanged();
                }
            }
        }
        private global::System.String _ParameterID;
        partial void OnParameterIDChanging(global::System.String value);
        partial void OnParameterIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParamName
        {
            get
            {
                return _ParamName;
            }
            set
            {
                OnParamNameChanging(value);
                ReportPropertyChanging("ParamName");
                _ParamName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParamName");
                OnParamNameChanged();
            }
        }
        private global::System.String _ParamName;
        partial void OnParamNameChanging(global::System.String value);
        partial void OnParamNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParamDescr
        {
            get
            {
                return _ParamDescr;
            }
            set
            {
                OnParamDescrChanging(value);
                ReportPropertyChanging("ParamDescr");
                _ParamDescr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ParamDescr");
                OnParamDescrChanged();
            }
        }
        private global::System.String _ParamDescr;
        partial void OnParamDescrChanging(global::System.String value);
        partial void OnParamDescrChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParamValue
        {
            get
            {
                return _ParamValue;
            }
            set
            {
                OnParamValueChanging(value);
                ReportPropertyChanging("ParamValue");
                _ParamValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParamValue");
                OnParamValueChanged();
            }
        }
        private global::System.String _ParamValue;
        partial void OnParamValueChanging(global::System.String value);
        partial void OnParamValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParamType
        {
            get
            {
                return _ParamType;
            }
            set
            {
                OnParamTypeChanging(value);
                ReportPropertyChanging("ParamType");
                _ParamType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParamType");
                OnParamTypeChanged();
            }
        }
        private global::System.String _ParamType;
        partial void OnParamTypeChanging(global::System.String value);
        partial void OnParamTypeChanged();

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="AuthorisationTypeDeparture")]
    [global::System.Serializable()]
    public partial class AuthorisationTypeDeparture : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AuthorisationTypeDeparture object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static AuthorisationTypeDeparture CreateAuthorisationTypeDeparture(global::System.String code, global::System.String descr)
        {
            AuthorisationTypeDeparture authorisationTypeDeparture = new AuthorisationTypeDeparture();
            authorisationTypeDeparture.Code = code;
            authorisationTypeDeparture.Descr = descr;
            return authorisationTypeDeparture;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    OnCodeChanging(value);
                    ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                    OnCodeChanged();
                }
            }
        }
        private global::System.String _Code;
        partial void OnCodeChanging(global::System.String value);
        partial void OnCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                OnDescrChanging(value);
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
                OnDescrChanged();
            }
        }
        private global::System.String _Descr;
        partial void OnDescrChanging(global::System.String value);
        partial void OnDescrChanged();

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Velvator.Data", Name="AuthorisationTypeDestination")]
    [global::System.Serializable()]
    public partial class AuthorisationTypeDestination : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AuthorisationTypeDestination object.
        /// </summary>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="descr">Initial value of the Descr property.</param>
        public static AuthorisationTypeDestination CreateAuthorisationTypeDestination(global::System.String code, global::System.String descr)
        {
            AuthorisationTypeDestination authorisationTypeDestination = new AuthorisationTypeDestination();
            authorisationTypeDestination.Code = code;
            authorisationTypeDestination.Descr = descr;
            return authorisationTypeDestination;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    OnCodeChanging(value);
                    ReportPropertyChanging("Code");
                    _Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                    OnCodeChanged();
                }
            }
        }
        private global::System.String _Code;
        partial void OnCodeChanging(global::System.String value);
        partial void OnCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                OnDescrChanging(value);
                ReportPropertyChanging("Descr");
                _Descr = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Descr");
                OnDescrChanged();
            }
        }
        private global::System.String _Descr;
        partial void OnDescrChanging(global::System.String value);
        partial void OnDescrChanged();

        #endregion
    }

    #endregion
}

#pragma warning restore 1591
