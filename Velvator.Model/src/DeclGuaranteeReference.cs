/*
 * Holds one guarantee reference with an id, an optional DGID, a sequence number, three strings and
 * a decimal amount. Each setter assigns its backing field and then calls OnPropertyChanged with
 * the literal property name. HasChanges returns the inherited IsChanged flag, and SetUnchanged
 * resets it.
 */
using System;

namespace Velvator.Model
{
    [Serializable]
    public class DeclGuaranteeReference : StateTrackingEntity
    {
        public DeclGuaranteeReference()
        {
        }

        #region Private members
        private int _dGRID;
        /// <summary>
        /// Unlike the other id fields, this one is nullable, so "no DGID" reads as null rather than
        /// 0.
        /// </summary>
        private int? _dGID;
        private int _sequenceNumber;
        private string _gRN;
        private string _currency;
        private string _accessCode;
        private decimal _amountCovered;
        #endregion

        #region Public members
        public int DGRID
        {
            get { return _dGRID; }
            set
            {
                _dGRID = value;
                OnPropertyChanged("DGRID");
            }
        }

        public int? DGID
        {
            get { return _dGID; }
            set
            {
                // Setting null stores null and still calls OnPropertyChanged; callers must handle
                // HasValue being false when reading.
                _dGID = value;
                OnPropertyChanged("DGID");
            }
        }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set
            {
                _sequenceNumber = value;
                OnPropertyChanged("SequenceNumber");
            }
        }

        public string GRN
        {
            get { return _gRN; }
            set
            {
                _gRN = value;
                OnPropertyChanged("GRN");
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

        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                _accessCode = value;
                OnPropertyChanged("AccessCode");
            }
        }

        /// <summary>
        /// As a decimal, AmountCovered holds exact base-ten values, so 0.1 plus 0.2 gives exactly
        /// 0.3. An unset amount reads 0, and no setter relates it to Currency.
        /// </summary>
        public decimal AmountCovered
        {
            get { return _amountCovered; }
            set
            {
                _amountCovered = value;
                OnPropertyChanged("AmountCovered");
            }
        }
        #endregion

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            // Only this object's own flag is cleared.
            IsChanged = false;
        }
    }
}
