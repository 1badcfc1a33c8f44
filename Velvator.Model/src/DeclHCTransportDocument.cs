/*
 * Change-tracked entity for one transport-document entry linked by the DHCID value, holding a
 * document type and a reference number. Every setter assigns its field and then raises
 * OnPropertyChanged with the property's name. HasChanges and SetUnchanged read and reset the
 * inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclHCTransportDocument : StateTrackingEntity
    {

		private string _docTypeDescr;
		/// <summary>
		/// NotMapped keeps DocTypeDescr out of the Entity Framework mapping, so no column backs it.
		/// </summary>
		[NotMapped()]
		public string DocTypeDescr { get { return _docTypeDescr; } set { _docTypeDescr = value; OnPropertyChanged("DocTypeDescr"); } }


#region Properties

		private int _tDID;
		public int TDID
		{
			get { return _tDID; }
			set { _tDID = value; OnPropertyChanged("TDID"); }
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
			// Nothing here keeps SequenceNumber unique or positive; any int is accepted.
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
		
        /// <summary>
        /// The flag alone decides the result; no property is compared.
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
