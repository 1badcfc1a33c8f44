/*
 * Holds every code list used by the declaration forms as public lists on one lazily created shared
 * instance. The lists stay unset until ReferenceDataLoader.LoadReferenceData assigns them. Most
 * are filled from CodeListRepository sorted by Descr. DeclarationTypeSecurities is sorted by Code
 * and SensitiveGoods by Tariff. GuaranteeQueryTypes and GuaranteeRequestorRoles are built in the
 * loader from fixed values, not read from the repository. The setters are public, so any caller
 * can swap a whole list, and readers see the new list from then on.
 */
using Velvator.Model;
using System.Collections.Generic;

namespace Velvator.ReferenceData
{
    public class ReferenceDataCatalog
    {
        /// <summary>
        /// Created on the first read of Current; later reads return the same instance, so every
        /// list assigned by the loader stays visible process-wide.
        /// </summary>
        static ReferenceDataCatalog _catalog;
        public static ReferenceDataCatalog Current
        {
            get
            {
                if (_catalog == null)
                    _catalog = new ReferenceDataCatalog();

                return _catalog;
            }
        }

        public List<CustomsOffice> CustomsOffices { get; set; }
        public List<PackageCode> PackageCodes { get; set; }
        public List<UNDG> UNDGs { get; set; }
        public List<AddtSCActorRoleCode> AddtSCActorRoleCodes { get; set; }
        public List<FormWP> FormWPs { get; set; }
        public List<GuaranteeType> GuaranteeTypes { get; set; }
        public List<Country> Countries { get; set; }

        public List<LocationType> LocationTypes { get; set; }
        public List<MethodOfPayment> MethodOfPayments { get; set; }
        public List<MeansOfTransport> MeansOfTransports { get; set; }
        public List<QualifierOfTheIdentification> QualifierOfTheIdentifications { get; set; }
        public List<SpecMnt> SpecMnts { get; set; }
        public List<DocType> DocTypes { get; set; }
        public List<WasteMaterial> WasteMaterials { get; set; }
        public List<CmmdCode> CmmdCodes { get; set; }
        public List<SCIndicator> SCIndicators { get; set; }
        public List<PrevDocType> PrevDocTypes { get; set; }
        public List<CommTransitCountry> CommTransitCountries { get; set; }
        public List<RepType> RepTypes { get; set; }
        public List<Language> Languages { get; set; }
        public List<DeclarationType> DeclarationTypes { get; set; }
        public List<DeclarationTypeAdditional> DeclarationTypeAdditionals { get; set; }
        public List<DeclarationTypeSecurity> DeclarationTypeSecurities { get; set; }
        public List<CommTransitNonEU> CommTransitNonEUs { get; set; }
        public List<TrafficType> TrafficTypes { get; set; }
        /// <summary>
        /// Sorted by Tariff rather than Descr when loaded.
        /// </summary>
        public List<SensitiveGoods> SensitiveGoods { get; set; }

        /// <summary>
        /// Filled with four fixed entries, codes 1 to 4, by the loader rather than from the
        /// repository.
        /// </summary>
        public List<GuaranteeQueryType> GuaranteeQueryTypes { get; set; }
        /// <summary>
        /// Filled with two fixed entries, Holder and Guarantor, by the loader.
        /// </summary>
        public List<GuaranteeRequestorRole> GuaranteeRequestorRoles { get; set; }

        public List<AdditionalInformation> AdditionalInformations { get; set; }
        public List<AdditionalReference> AdditionalReferences { get; set; }


        public List<AuthorisationTypeDeparture> AuthorisationTypeDepartures { get; set; }
        public List<Currency> Currencies { get; set; }

        public List<FuncErrorCode> FuncErrorCodes { get; set; }
        public List<IncidentCode> IncidentCodes { get; set; }

        public List<IncidentIdentification> IncidentIdentifications { get; set; }

        public List<UnLocode> UnLocodes { get; set; }

        public List<AuthorisationTypeDestination> AuthorisationTypeDestinations { get; set; }

        public List<DeclarationTypeItemLevel> DeclarationTypeItemLevels {get;set;}

        public List<MeasurementUnit> MeasurementUnits { get; set; }

        public List<TransportDocType> TransportDocTypes { get; set; }


    }
}
