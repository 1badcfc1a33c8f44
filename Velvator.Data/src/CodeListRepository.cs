/*
 * Wraps a single CodeListContext to give callers read access to every code-list set and bulk
 * inserts for three of them. Each read property returns a new AsNoTracking query over the matching
 * DbSet. Nothing reaches the database until the caller enumerates that query, and the returned
 * entities are not tracked, so editing them changes nothing on a later save. The three save
 * methods add a whole list to the context and commit it with one SaveChanges call. Because the
 * repository owns the context, queries must be enumerated before Dispose.
 */
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Data
{
    /// <summary>
    /// Implements IDisposable to release the owned context. Use it in a using block and materialise
    /// results inside that block.
    /// </summary>
    public class CodeListRepository : IDisposable
    {
        /// <summary>
        /// Created together with the repository and shared by every read property and save method.
        /// A DbContext is not thread-safe, so one repository instance should serve one unit of work
        /// at a time.
        /// </summary>
        private CodeListContext _context = new CodeListContext();

        public IQueryable<CodeList> CodeLists
        {
            get
            {
                // AsNoTracking skips the change tracker, so two reads of the same row yield
                // separate objects. The query can still be filtered, ordered or projected by the
                // caller before it runs.
                return _context.CodeLists.AsNoTracking();
            }
        }

        public IQueryable<CustomsOffice> CustomsOffices
        {
            get
            {
                return _context.CustomsOffices.AsNoTracking();
            }
        }

        public IQueryable<PackageCode> PackageCodes
        {
            get
            {
                return _context.PackageCodes.AsNoTracking();
            }
        }

        public IQueryable<UNDG> UNDGs
        {
            get
            {
                return _context.UNDGs.AsNoTracking();
            }
        }

        public IQueryable<FormWP> FormWPs
        {
            get
            {
                return _context.FormWPs.AsNoTracking();
            }
        }

        public IQueryable<GuaranteeType> GuaranteeTypes
        {
            get
            {
                return _context.GuaranteeTypes.AsNoTracking();
            }
        }

        public IQueryable<Country> Countries
        {
            get
            {
                return _context.Countries.AsNoTracking();
            }
        }

        public IQueryable<SpecMnt> SpecMnts
        {
            get
            {
                return _context.SpecMnts.AsNoTracking();
            }
        }

        public IQueryable<DocType> DocTypes
        {
            get
            {
                return _context.DocTypes.AsNoTracking();
            }
        }

        public IQueryable<WasteMaterial> WasteMaterials
        {
            get
            {
                return _context.WasteMaterials.AsNoTracking();
            }
        }

        public IQueryable<CmmdCode> CmmdCodes
        {
            get
            {
                return _context.CmmdCodes.AsNoTracking();
            }
        }

        public IQueryable<SCIndicator> SCIndicators
        {
            get
            {
                return _context.SCIndicators.AsNoTracking();
            }
        }

        public IQueryable<PrevDocType> PrevDocTypes
        {
            get
            {
                return _context.PrevDocTypes.AsNoTracking();
            }
        }

        public IQueryable<CommTransitCountry> CommTransitCountries
        {
            get
            {
                return _context.CommTransitCountries.AsNoTracking();
            }
        }

        public IQueryable<RepType> RepTypes
        {
            get
            {
                return _context.RepTypes.AsNoTracking();
            }
        }

        public IQueryable<Language> Languages
        {
            get
            {
                return _context.Languages.AsNoTracking();
            }
        }

        public IQueryable<DeclarationType> DeclarationTypes
        {
            get
            {
                return _context.DeclarationTypes.AsNoTracking();
            }
        }

        public IQueryable<DeclarationTypeAdditional> DeclarationTypeAdditionals
        {
            get
            {
                return _context.DeclarationTypeAdditionals.AsNoTracking();
            }
        }

        public IQueryable<DeclarationTypeSecurity> DeclarationTypeSecurities
        {
            get
            {
                return _context.DeclarationTypeSecurities.AsNoTracking();
            }
        }

        public IQueryable<CommTransitNonEU> CommTransitNonEUs
        {
            get
            {
                return _context.CommTransitNonEUs.AsNoTracking();
            }
        }

        public IQueryable<TrafficType> TrafficTypes
        {
            get
            {
                return _context.TrafficTypes.AsNoTracking();
            }
        }


        public IQueryable<SensitiveGoods> SensitiveGoods
        {
            get
            {
                return _context.SensitiveGoods.AsNoTracking();
            }
        }

        public IQueryable<LocationType> LocationTypes
        {
            get
            {
                return _context.LocationTypes.AsNoTracking();
            }
        }

        public IQueryable<MethodOfPayment> MethodOfPayments
        {
            get
            {
                return _context.MethodOfPayments.AsNoTracking();
            }
        }
        
        public IQueryable<MeansOfTransport> MeansOfTransports
        {
            get
            {
                return _context.MeansOfTransports.AsNoTracking();
            }
        }

        public IQueryable<QualifierOfTheIdentification> QualifierOfTheIdentifications
        {
            get
            {
                return _context.QualifierOfTheIdentifications.AsNoTracking();
            }
        }


        public IQueryable<AuthorisationTypeDeparture> AuthorisationTypeDepartures
        {
            get
            {
                return _context.AuthorisationTypeDepartures.AsNoTracking();
            }
        }

        public IQueryable<AuthorisationTypeDestination> AuthorisationTypeDestinations
        {
            get
            {
                return _context.AuthorisationTypeDestinations.AsNoTracking();
            }
        }



        public IQueryable<AddtSCActorRoleCode> AddtSCActorRoleCodes
        {
            get
            {
                return _context.AddtSCActorRoleCodes.AsNoTracking();
            }
        }
        
        public IQueryable<AdditionalInformation> AdditionalInformations
        {
            get
            {
                return _context.AdditionalInformations.AsNoTracking();
            }
        }

        public IQueryable<AdditionalReference> AdditionalReferences
        {
            get
            {
                return _context.AdditionalReferences.AsNoTracking();
            }
        }

        public IQueryable<IncidentIdentification> IncidentIdentifications
        {
            get
            {
                return _context.IncidentIdentifications.AsNoTracking();
            }
        }

        public IQueryable<IncidentCode> IncidentCodes
        {
            get
            {
                return _context.IncidentCodes.AsNoTracking();
            }
        }

        public IQueryable<FuncErrorCode> FuncErrorCodes
        {
            get
            {
                return _context.FuncErrorCodes.AsNoTracking();
            }
        }

        public IQueryable<COCORole> COCORoles
        {
            get
            {
                return _context.COCORoles.AsNoTracking();
            }
        }

        public IQueryable<CORole> CORoles
        {
            get
            {
                return _context.CORoles.AsNoTracking();
            }
        }

        public IQueryable<UnLocode> UnLocodes
        {
            get
            {
                return _context.UnLocodes.AsNoTracking();
            }
        }

        public IQueryable<Currency> Currencies
        {
            get
            {
                return _context.Currencies.AsNoTracking();
            }
        }

        public IQueryable<DeclarationTypeItemLevel> DeclarationTypeItemLevels
        {
            get
            {
                return _context.DeclarationTypeItemLevels.AsNoTracking();
            }
        }

        public IQueryable<MeasurementUnit> MeasurementUnits
        {
            get
            {
                return _context.MeasurementUnits.AsNoTracking();
            }
        }

        public IQueryable<TransportDocType> TransportDocTypes
        {
            get
            {
                return _context.TransportDocTypes.AsNoTracking();
            }
        }

        /// <summary>
        /// Adds every item to the context in list order, then commits them all with a single
        /// SaveChanges, which EF6 runs in one transaction. With three items, either all three rows
        /// are written, or none are and the exception reaches the caller. An empty list leaves
        /// nothing pending and writes nothing. A null list throws at the foreach before any Add.
        /// </summary>
        public void SaveCodeList(IList<CodeList> codeList)
        {
            foreach (var i in codeList)
            {
                _context.CodeLists.Add(i);
            }
            // If this call fails, the added entities stay in the Added state in this context. A
            // later save through the same repository therefore retries them along with any new
            // items.
            _context.SaveChanges();

        }

        /// <summary>
        /// Follows the same pattern as SaveCodeList, for COCORole items. Entities read through
        /// COCORoles are untracked, so this path can only insert new rows; it cannot update
        /// existing ones.
        /// </summary>
        public void SaveCOCORoles(IList<COCORole> coroles)
        {
            foreach (var i in coroles)
            {
                _context.COCORoles.Add(i);
            }
            _context.SaveChanges();

        }

        /// <summary>
        /// Follows the same pattern again, for GuaranteeType. Items are not checked against
        /// existing rows or against each other, so whether a repeat succeeds depends on the keys
        /// and constraints in the database.
        /// </summary>
        public void SaveGuaranteeTypes(IList<GuaranteeType> gtypes)
        {
            foreach (var i in gtypes)
            {
                _context.GuaranteeTypes.Add(i);
            }
            _context.SaveChanges();

        }

        /// <summary>
        /// Disposes the owned context. Queries returned earlier that have not yet been enumerated
        /// can no longer run after this call.
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
