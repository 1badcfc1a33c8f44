/*
 * Serializable entity for one supporting-document entry tied to the DHCID value, with document
 * type, reference number, an optional line item number and a completion text. Each setter writes
 * its field and then calls the inherited OnPropertyChanged. Change state lives in the inherited
 * IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclHCSupportDocument : StateTrackingEntity
    {
		private string _docTypeDescr;
		/// <summary>
		/// NotMapped means DocTypeDescr is kept only in memory and never persisted.
		/// </summary>
		[NotMapped()]
		public string DocTypeDescr { get { return _docTypeDescr; } set { _docTypeDescr = value; OnPropertyChanged("DocTypeDescr"); } }

#region Properties

		private int _sDID;
		public int SDID
		{
			get { return _sDID; }
			set { _sDID = value; OnPropertyChanged("SDID"); }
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

		private string _docType;
		public string DocType
		{
			get { return _docType; }
			set { _docType = value; OnPropertyChanged("DocType"); }
		}

		private string _docRefNo;
		public string DocRefNo
		{
			get { return _docRefNo; }
			set { _docRefNo = value; OnPropertyChanged("DocRefNo"); }
		}

		private int? _docLineItemNo;
		/// <summary>
		/// Null stands for "no line item number", which is kept distinct from a value of 0.
		/// </summary>
		public int? DocLineItemNo
		{
			get { return _docLineItemNo; }
			set { _docLineItemNo = value; OnPropertyChanged("DocLineItemNo"); }
		}

		private string _complOfInfo;
		public string ComplOfInfo
		{
			get { return _complOfInfo; }
			// The property-name literal must match exactly, since it is passed unchanged to
			// OnPropertyChanged.
			set { _complOfInfo = value; OnPropertyChanged("ComplOfInfo"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Clears the flag and leaves all fields untouched.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
