/*
 * Serializable entity for one additional-reference entry tied to the DHCID value, with a reference
 * type and a document reference number. Each setter assigns its field and then calls
 * OnPropertyChanged with a literal name. HasChanges and SetUnchanged read and reset the inherited
 * IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclHCAdditionalReference : StateTrackingEntity
    {
		private string _refTypeDescr;
		/// <summary>
		/// RefTypeDescr is NotMapped, so the database neither loads nor saves it.
		/// </summary>
		[NotMapped()]
		public string RefTypeDescr { get { return _refTypeDescr; } set { _refTypeDescr = value; OnPropertyChanged("RefTypeDescr"); } }

#region Properties

		private int _aRID;
		public int ARID
		{
			get { return _aRID; }
			set { _aRID = value; OnPropertyChanged("ARID"); }
		}

		private int _dHCID;
		public int DHCID
		{
			get { return _dHCID; }
			set { _dHCID = value; OnPropertyChanged("DHCID"); }
		}

		private int _sequenceNumber;
		public int SequenceNumber
		{
			get { return _sequenceNumber; }
			set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
		}

		private string _docRefNo;
		public string DocRefNo
		{
			get { return _docRefNo; }
			// The "DocRefNo" literal must be kept in step with the property name, or listeners
			// will receive the wrong name.
			set { _docRefNo = value; OnPropertyChanged("DocRefNo"); }
		}

		private string _refType;
		public string RefType
		{
			get { return _refType; }
			set { _refType = value; OnPropertyChanged("RefType"); }
		}

        /// <summary>
        /// Returns the inherited flag with no per-field check.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged;
        }
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
