/*
 * Holds one address-book partner as a change-tracked entity: each setter stores a field and then
 * calls the inherited OnPropertyChanged with the property name, and HasChanges and SetUnchanged
 * read and clear the inherited IsChanged flag. PartnerMap requires only Name, so every other field
 * may be null.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Business partner of the address book.
    /// </summary>
    [Serializable]
    public class Partner : StateTrackingEntity
    {
        private int _partnerID;
        public int PartnerID
        {
            get { return _partnerID; }
            set
            {
                _partnerID = value;
                // PartnerID, the int key in PartnerMap, is store-generated by EF6 convention, so a
                // new Partner holds 0 here until SaveChanges assigns the database value.
                OnPropertyChanged("PartnerID");
            }
        }

        private string _tIN;
        public string TIN
        {
            get { return _tIN; }
            set
            {
                _tIN = value;
                // TIN is not required by PartnerMap, so a partner without a TIN is stored with
                // null, and nothing here keeps TIN values unique.
                OnPropertyChanged("TIN");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _address;
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                OnPropertyChanged("Address");
            }
        }

        private string _postCode;
        public string PostCode
        {
            get { return _postCode; }
            set
            {
                _postCode = value;
                OnPropertyChanged("PostCode");
            }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set
            {
                _city = value;
                OnPropertyChanged("City");
            }
        }

        private string _country;
        public string Country
        {
            get { return _country; }
            set
            {
                _country = value;
                OnPropertyChanged("Country");
            }
        }

        /// <summary>
        /// Returns the IsChanged flag as it is; no field is compared with an earlier value.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Clears only the flag; the partner's fields are kept.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
