/*
 * Entity for one dangerous-goods entry holding an int key, the CIID value, a sequence number and a
 * UNNumber string. Setters notify through the inherited OnPropertyChanged. Change state is the
 * inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCIDangerousGood : StateTrackingEntity
    {

		private string _UNNumberDescr;
		/// <summary>
		/// Being NotMapped, UNNumberDescr is never persisted, and it stays null until some code
		/// assigns it.
		/// </summary>
		[NotMapped()]
		public string UNNumberDescr { get { return _UNNumberDescr; } set { _UNNumberDescr = value; OnPropertyChanged("UNNumberDescr"); } }


#region Properties

		private int _dGID;
		public int DGID
		{
			get { return _dGID; }
			// A new instance starts with 0 here, as every int field does, until a value is
			// assigned.
			set { _dGID = value; OnPropertyChanged("DGID"); }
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

		private string _uNNumber;
		public string UNNumber
		{
			get { return _uNNumber; }
			set { _uNNumber = value; OnPropertyChanged("UNNumber"); }
		}

        /// <summary>
        /// Returns the inherited flag unchanged, with no check of the individual properties.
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
