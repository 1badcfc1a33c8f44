/*
 * Holds one NCTSAP record as a change-tracked entity: each setter stores its value in a private
 * field and then calls the inherited OnPropertyChanged with the property's name. HasChanges and
 * SetUnchanged only read and clear the inherited IsChanged flag. The setters do no validation, so
 * null or empty strings are stored as given.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Authorised place (APID) of a given type with its customs office and holder.
    /// </summary>
    [Serializable]
    public class NCTSAP : StateTrackingEntity
    {
        private string _aPID;
        public string APID
        {
            get { return _aPID; }
            set
            {
                _aPID = value;
                // The name is passed as a string literal, so it does not follow a rename of APID;
                // there is no equality check, so assigning the same value still makes the call.
                OnPropertyChanged("APID");
            }
        }

        private string _aPType;
        public string APType
        {
            get { return _aPType; }
            set
            {
                _aPType = value;
                OnPropertyChanged("APType");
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
        /// Compares no field values; the result is whatever IsChanged holds, and the setters here
        /// do not assign IsChanged directly.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }

        /// <summary>
        /// Clears only the flag; every field keeps its current value.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
    }
}
