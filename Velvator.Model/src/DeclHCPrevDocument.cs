/*
 * Change-tracked entity for one previous-document entry linked by the DHCID value. It holds a
 * document type, a reference number and a completion text. Every setter stores its value and then
 * raises OnPropertyChanged with the property's name. HasChanges returns the inherited IsChanged
 * flag, and SetUnchanged clears it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclHCPrevDocument : StateTrackingEntity
    {
		private string _docTypeDescr;
		/// <summary>
		/// Being NotMapped, DocTypeDescr stays out of the stored row and is null until set in
		/// memory.
		/// </summary>
		[NotMapped()]
		public string DocTypeDescr { get { return _docTypeDescr; } set { _docTypeDescr = value; OnPropertyChanged("DocTypeDescr"); } }

#region Properties

		private int _pDID;
		public int PDID
		{
			get { return _pDID; }
			set { _pDID = value; OnPropertyChanged("PDID"); }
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

		private string _complOfInfo;
		public string ComplOfInfo
		{
			get { return _complOfInfo; }
			// The notification fires on every assignment, because no equality check comes first.
			set { _complOfInfo = value; OnPropertyChanged("ComplOfInfo"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Resets only the flag, so the present values become the unchanged baseline.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
