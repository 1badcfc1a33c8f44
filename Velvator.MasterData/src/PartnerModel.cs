/*
 * Implements IPartnerModel over the Partner store, whose field names match PartnerWrapper
 * directly. LoadPartners replaces the repository and caches every partner. GetPartnerByTIN and
 * GetPartners read only that cache, while AddNewPartner validates against the repository, saves
 * and reloads.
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

    public class PartnerModel : IPartnerModel
    {
        /// <summary>
        /// Created here, but LoadPartners disposes this repository and opens a new one on every
        /// call.
        /// </summary>
        private PartnerRepository _repository = new PartnerRepository();
        private List<Partner> _partners;
        public void LoadPartners()
        {
            if (_repository != null) _repository.Dispose();
            _repository = new PartnerRepository();
            _partners = _repository.Partners.ToList();
        }

        public bool AddNewPartner(PartnerWrapper newPartner)
        {
            // Both guards raise a WarningException, so the caller gets a message to show instead
            // of a null reference.
            if(_repository == null)
            {
                throw new WarningException("Repository nije inicijalizovan!");
            }
            if (_repository.Partners == null)
            {
                throw new WarningException("Lista partnera nije inicijalizovana!");
            }
            // A null or empty TIN skips the uniqueness check. A duplicate name is rejected
            // whatever the TIN.
            if (!String.IsNullOrEmpty(newPartner.TIN) && _repository.Partners.Any(c => c.TIN == newPartner.TIN))
            {
                throw new WarningException("Partner sa datim PIB-om već postoji u bazi!");
            }

            if (_repository.Partners.Any(c => c.Name == newPartner.Name))
            {
                throw new WarningException("Partner sa datim nazivom već postoji u bazi!");
            }

            Partner partner = new Partner();
            partner.TIN = newPartner.TIN;
            partner.Name = newPartner.Name;
            partner.Address = newPartner.Address;
            partner.PostCode = newPartner.PostCode;
            partner.City = newPartner.City;
            partner.Country = newPartner.Country;

            _repository.AddNew(partner);
            _repository.Save();

            LoadPartners();

            return true;
        }

        public PartnerWrapper GetPartnerByTIN(string tin)
        {
            // Looks only in the cached list and returns null when no partner there has the TIN.
            Partner partner = _partners.FirstOrDefault(p => p.TIN == tin);

            if (partner == null) return null;

            return new PartnerWrapper() { TIN = partner.TIN, Name = partner.Name, Address = partner.Address, PostCode = partner.PostCode, City = partner.City, Country = partner.Country };
        }

        public ListCollectionView GetPartners()
        {
            // Each call wraps the cached list in a new view, so sorting or filtering on one view
            // does not carry over to another. After LoadPartners replaces the list, views made
            // earlier still show the old one.
            return new ListCollectionView(_partners);
        }
    }
}
