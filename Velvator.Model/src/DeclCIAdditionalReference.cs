/*
 * Change-tracked, serializable entity for one additional-reference entry. Every setter assigns its
 * field and then raises OnPropertyChanged with a hand-written property name. HasChanges and
 * SetUnchanged work only through the inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCIAdditionalReference : StateTrackingEntity
    {
		private string _refTypeDescr;
		/// <summary>
		/// NotMapped keeps RefTypeDescr out of the table mapping, so it must be set in memory
		/// rather than read from a column.
		/// </summary>
		[NotMapped()]
		public string RefTypeDescr { get { return _refTypeDescr; } set { _refTypeDescr = value; OnPropertyChanged("RefTypeDescr"); } }

#region Properties

		private int _aRID;
		public int ARID
		{
			get { return _aRID; }
			// The name literal must match the property; after a rename, listeners would still be
			// notified under the old name.
			set { _aRID = value; OnPropertyChanged("ARID"); }
		}

		private int _cIID;
		public int CIID
		{
			get { return _cIID; }
			set { _cIID = value; OnPropertyChanged("CIID"); }
		}

		private int _sequenceNumber;
		public int SequenceNumber
		{
			get { return _sequenceNumber; }
			set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
		}

		private string _refType;
		public string RefType
		{
			get { return _refType; }
			set { _refType = value; OnPropertyChanged("RefType"); }
		}

		private string _docRefNo;
		public string DocRefNo
		{
			get { return _docRefNo; }
			set { _docRefNo = value; OnPropertyChanged("DocRefNo"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Resets only the flag and keeps every field value, so the current values become the
        /// unchanged state.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
