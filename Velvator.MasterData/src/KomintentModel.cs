/*
 * Maps Logistic2007 partner records (Komintent) onto the PartnerWrapper shape that IPartnerModel
 * uses. LoadPartners opens a repository and caches all records. GetPartnerByTIN and GetPartners
 * read only that cache, while AddNewPartner checks for duplicates in the repository, saves, and
 * then reloads the cache. LoadPartners has to run first, because the repository and the cache are
 * null until it does.
 */
namespace Velvator.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Velvator.Data;
    using Velvator.Model;

    public class KomintentModel : IPartnerModel
    {
        private KomintentRepository _repository;
        private List<Komintent> _komintents;
        public void LoadPartners()
        {
            if (_repository != null) _repository.Dispose();
            _repository = new KomintentRepository(Velvator.Shared.ApplicationContext.Current.Logistic2007ConnString);
            _komintents = _repository.Komintents.ToList();
        }

        public bool AddNewPartner(PartnerWrapper newPartner)
        {
            // An empty or null TIN skips the PIB check, so several partners without a PIB can be
            // stored. The name must still be unique.
            if (!String.IsNullOrEmpty(newPartner.TIN) && _repository.Komintents.Any(c => c.PIB == newPartner.TIN))
            {
                throw new WarningException("Partner sa datim PIB-om već postoji u bazi!");
            }

            if (_repository.Komintents.Any(c => c.Naziv == newPartner.Name))
            {
                throw new WarningException("Partner sa datim nazivom već postoji u bazi!");
            }

            // The fields map one to one: TIN to PIB, Name to Naziv, Address to Adresa, PostCode to
            // PostBroj, City to Mesto, Country to ZP.
            Komintent komintent = new Komintent();
            komintent.PIB = newPartner.TIN;
            komintent.Naziv = newPartner.Name;
            komintent.Adresa = newPartner.Address;
            komintent.PostBroj = newPartner.PostCode;
            komintent.Mesto = newPartner.City;
            komintent.ZP = newPartner.Country;

            _repository.AddNew(komintent);
            _repository.Save();

            LoadPartners();

            return true;
        }

        public PartnerWrapper GetPartnerByTIN(string tin)
        {
            // Searches the cached list, not the database, so records added elsewhere since the
            // last LoadPartners are not found. Returns null when nothing matches.
            Komintent komintent = _komintents.FirstOrDefault(p => p.PIB == tin);

            if (komintent == null) return null;

            return new PartnerWrapper() { TIN = komintent.PIB, Name = komintent.Naziv, Address = komintent.Adresa, PostCode = komintent.PostBroj, City = komintent.Mesto, Country = komintent.ZP };
        }

        public ListCollectionView GetPartners()
        {
            return new ListCollectionView(_komintents);
        }
    }
}
