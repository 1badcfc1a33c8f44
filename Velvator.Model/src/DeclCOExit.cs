/*
 * Change-tracked entity that pairs a COCode with the DID value and a sequence number. Each setter
 * raises OnPropertyChanged with its own name. HasChanges and SetUnchanged read and clear the
 * inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCOExit : StateTrackingEntity
    {
		private string _coDescr;
		/// <summary>
		/// CODescr carries NotMapped, so the database mapping ignores it and it stays null unless
		/// assigned.
		/// </summary>
		[NotMapped()]
		public string CODescr { get { return _coDescr; } set { _coDescr = value; OnPropertyChanged("CODescr"); } }

#region Properties

		private int _cOEID;
		public int COEID
		{
			get { return _cOEID; }
			set { _cOEID = value; OnPropertyChanged("COEID"); }
		}

		private int _dID;
		public int DID
		{
			get { return _dID; }
			set { _dID = value; OnPropertyChanged("DID"); }
		}

		private int _sequenceNumber;
		public int SequenceNumber
		{
			get { return _sequenceNumber; }
			set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
		}

		private string _cOCode;
		public string COCode
		{
			get { return _cOCode; }
			// Assigning COCode always notifies, even when the value is the same.
			set { _cOCode = value; OnPropertyChanged("COCode"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Only resets IsChanged; all property values are kept.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
