/*
 * Change-tracked entity for one additional-info entry linked by the DHCID value. It has the same
 * shape as the CI variant, which uses CIID instead. Setters notify through the inherited
 * OnPropertyChanged, and change state is the inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclHCAdditionalInfo : StateTrackingEntity
    {

		private string _infoCodeDescr;
		/// <summary>
		/// NotMapped keeps InfoCodeDescr in memory only; the table mapping never touches it.
		/// </summary>
		[NotMapped()]
		public string InfoCodeDescr { get { return _infoCodeDescr; } set { _infoCodeDescr = value; OnPropertyChanged("InfoCodeDescr"); } }


#region Properties

		private int _aIID;
		public int AIID
		{
			get { return _aIID; }
			set { _aIID = value; OnPropertyChanged("AIID"); }
		}

		private int _dHCID;
		public int DHCID
		{
			get { return _dHCID; }
			// DHCID, like every int property here, starts at 0 in a new instance and is never
			// validated by this class.
			set { _dHCID = value; OnPropertyChanged("DHCID"); }
		}

		private int _sequenceNumber;
		public int SequenceNumber
		{
			get { return _sequenceNumber; }
			set { _sequenceNumber = value; OnPropertyChanged("SequenceNumber"); }
		}

		private string _infoCode;
		public string InfoCode
		{
			get { return _infoCode; }
			set { _infoCode = value; OnPropertyChanged("InfoCode"); }
		}

		private string _infoText;
		public string InfoText
		{
			get { return _infoText; }
			set { _infoText = value; OnPropertyChanged("InfoText"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Clearing the flag leaves every field value in place.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
