/*
 * Serializable entity holding a COCode for the DID value, with a sequence number and an optional
 * arrival date. Every setter stores its value and then calls the inherited OnPropertyChanged with
 * the property's name. HasChanges returns the inherited IsChanged flag, and SetUnchanged clears
 * it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCOTransit : StateTrackingEntity
    {
		private string _coDescr;
		/// <summary>
		/// NotMapped means CODescr is never read from or saved to the database.
		/// </summary>
		[NotMapped()]
		public string CODescr { get { return _coDescr; } set { _coDescr = value; OnPropertyChanged("CODescr"); } }

#region Properties

		private int _cOTID;
		public int COTID
		{
			get { return _cOTID; }
			set { _cOTID = value; OnPropertyChanged("COTID"); }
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
			set { _cOCode = value; OnPropertyChanged("COCode"); }
		}

		private DateTime? _arrivalDate;
		/// <summary>
		/// The nullable DateTime lets "no arrival date" be stored as null rather than as
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? ArrivalDate
		{
			get { return _arrivalDate; }
			set { _arrivalDate = value; OnPropertyChanged("ArrivalDate"); }
		}

        /// <summary>
        /// Only the flag is reported; no date or code comparison happens here.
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
