/*
 * Entity holding, for one GRN, the query parameters as strings, the guarantor's name, address and
 * phone, the exposure amount, counter, balance and currency, an invalid code, and a list of
 * GuaranteeUsage rows. Each setter stores the value and calls the base OnPropertyChanged with the
 * literal property name. Change tracking covers only this object's own flag.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    [Serializable]
    public class GuaranteeReference : StateTrackingEntity
    {
        private string _grn;
        /// <summary>
        /// QueryType, QueryFrom, QueryTo and QueryNonReleased are strings, unlike the byte and
        /// DateTime fields of GMSGQuery. This class does no parsing or range checks on them.
        /// </summary>
        private string _queryType;
        private string _queryFrom;
        private string _queryTo;
        private string _queryNonReleased;
        /// <summary>
        /// GuarantorName through GuarantorPhone are free-text strings with no format checks here.
        /// </summary>
        private string _guarantorName;
        private string _guarantorStreetNumber;
        private string _guarantorPlace;
        private string _guarantorCountry;
        private string _guarantorPhone;
        /// <summary>
        /// ExposureAmount and ExposureBalance are decimal, so currency values keep exact decimal
        /// digits. ExposureCounter is a plain int, and no relation among the three is enforced
        /// here.
        /// </summary>
        private decimal _exposureAmount;
        private int _exposureCounter;
        private decimal _exposureBalance;
        private string _exposureCurrency;
        private string _guaranteeInvalidCode;

        public string GRN
        {
            get { return _grn; }
            set
            {
                _grn = value;
                OnPropertyChanged("GRN");
            }
        }

        public string QueryType
        {
            get { return _queryType; }
            set
            {
                _queryType = value;
                OnPropertyChanged("QueryType");
            }
        }

        public string QueryFrom
        {
            get { return _queryFrom; }
            set
            {
                _queryFrom = value;
                OnPropertyChanged("QueryFrom");
            }
        }

        public string QueryTo
        {
            get { return _queryTo; }
            set
            {
                _queryTo = value;
                OnPropertyChanged("QueryTo");
            }
        }

        public string QueryNonReleased
        {
            get { return _queryNonReleased; }
            set
            {
                _queryNonReleased = value;
                OnPropertyChanged("QueryNonReleased");
            }
        }

        public string GuarantorName
        {
            get { return _guarantorName; }
            set
            {
                _guarantorName = value;
                OnPropertyChanged("GuarantorName");
            }
        }

        public string GuarantorStreetNumber
        {
            get { return _guarantorStreetNumber; }
            set
            {
                _guarantorStreetNumber = value;
                OnPropertyChanged("GuarantorStreetNumber");
            }
        }

        public string GuarantorPlace
        {
            get { return _guarantorPlace; }
            set
            {
                _guarantorPlace = value;
                OnPropertyChanged("GuarantorPlace");
            }
        }

        public string GuarantorCountry
        {
            get { return _guarantorCountry; }
            set
            {
                _guarantorCountry = value;
                OnPropertyChanged("GuarantorCountry");
            }
        }

        public string GuarantorPhone
        {
            get { return _guarantorPhone; }
            set
            {
                _guarantorPhone = value;
                OnPropertyChanged("GuarantorPhone");
            }
        }

        public decimal ExposureAmount
        {
            get { return _exposureAmount; }
            set
            {
                _exposureAmount = value;
                OnPropertyChanged("ExposureAmount");
            }
        }

        public int ExposureCounter
        {
            get { return _exposureCounter; }
            set
            {
                _exposureCounter = value;
                OnPropertyChanged("ExposureCounter");
            }
        }

        public decimal ExposureBalance
        {
            get { return _exposureBalance; }
            set
            {
                _exposureBalance = value;
                OnPropertyChanged("ExposureBalance");
            }
        }

        public string ExposureCurrency
        {
            get { return _exposureCurrency; }
            set
            {
                _exposureCurrency = value;
                OnPropertyChanged("ExposureCurrency");
            }
        }

        public string GuaranteeInvalidCode
        {
            get { return _guaranteeInvalidCode; }
            set
            {
                _guaranteeInvalidCode = value;
                OnPropertyChanged("GuaranteeInvalidCode");
            }
        }

        /// <summary>
        /// No constructor initializes this list, so it stays null until assigned. Check it before
        /// enumerating.
        /// </summary>
        public virtual List<GuaranteeUsage> GuaranteeUsages { get; set; }

        /// <summary>
        /// Unlike GMSACRequest, this does not look at its child list, so a change to a
        /// GuaranteeUsage alone does not make it return true.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Clears only this object's flag. Call SetUnchanged on each GuaranteeUsage to reset those
        /// as well.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
