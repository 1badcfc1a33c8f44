/*
 * Holds one NCTSSPID record as a change-tracked entity whose setters store the value and then call
 * the inherited OnPropertyChanged with the property name as a literal. HasChanges returns the
 * inherited IsChanged flag and SetUnchanged resets it to false, without touching any field. The
 * setters do no validation and no equality check, so every assignment, even one of the same value,
 * makes the call.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Simplified procedure authorisation (SPID) of a given type with its customs office and holder.
    /// </summary>
    [Serializable]
    public class NCTSSPID : StateTrackingEntity
    {
        private string _sPID;
        public string SPID
        {
            get { return _sPID; }
            set
            {
                _sPID = value;
                // The literal "SPID" does not follow a rename of the property and has to be edited
                // by hand.
                OnPropertyChanged("SPID");
            }
        }

        private string _sPType;
        public string SPType
        {
            get { return _sPType; }
            set
            {
                _sPType = value;
                OnPropertyChanged("SPType");
            }
        }

        private string _cO;
        public string CO
        {
            get { return _cO; }
            set
            {
                _cO = value;
                OnPropertyChanged("CO");
            }
        }

        private bool _isValid;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        private string _principalTIN;
        public string PrincipalTIN
        {
            get { return _principalTIN; }
            set
            {
                _principalTIN = value;
                OnPropertyChanged("PrincipalTIN");
            }
        }

        private string _principalName;
        public string PrincipalName
        {
            get { return _principalName; }
            set
            {
                _principalName = value;
                OnPropertyChanged("PrincipalName");
            }
        }

        /// <summary>
        /// Reports only the IsChanged flag; it does not compare any of the fields.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Resets just the flag, so the field values stay as they are.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
