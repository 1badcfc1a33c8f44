/*
 * Entity recording one usage row: an MRN, the amount covered with its currency, a lock date, and
 * optional arrival and release dates. Setters store the value and call the base OnPropertyChanged
 * with the property name. HasChanges and SetUnchanged act on this object's own flag only.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class GuaranteeUsage : StateTrackingEntity
    {
        private string _mrn;
        private decimal _ammountCovered;
        private string _currency;
        private DateTime _lockDate;
        private DateTime? _arrivalDate;
        private DateTime? _releaseDate;

        /// <summary>
        /// MRN is a free string; nothing here checks its format or uniqueness.
        /// </summary>
        public string MRN
        {
            get { return _mrn; }
            set
            {
                _mrn = value;
                OnPropertyChanged("MRN");
            }
        }

        public decimal AmmountCovered
        {
            get { return _ammountCovered; }
            set
            {
                _ammountCovered = value;
                OnPropertyChanged("AmmountCovered");
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        public DateTime LockDate
        {
            get { return _lockDate; }
            set
            {
                _lockDate = value;
                OnPropertyChanged("LockDate");
            }
        }

        /// <summary>
        /// ArrivalDate and ReleaseDate are nullable and stay null until set. LockDate is a
        /// non-nullable DateTime that is DateTime.MinValue until assigned.
        /// </summary>
        public DateTime? ArrivalDate
        {
            get { return _arrivalDate; }
            set
            {
                _arrivalDate = value;
                OnPropertyChanged("ArrivalDate");
            }
        }

        public DateTime? ReleaseDate
        {
            get { return _releaseDate; }
            set
            {
                _releaseDate = value;
                OnPropertyChanged("ReleaseDate");
            }
        }

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
