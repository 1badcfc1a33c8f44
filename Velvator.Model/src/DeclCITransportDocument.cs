/*
 * Serializable entity for one transport-document entry, holding an int key, the CIID value, a
 * sequence number, a document type and a reference number. Every setter assigns its field and then
 * calls the inherited OnPropertyChanged. HasChanges and SetUnchanged work on the inherited
 * IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCITransportDocument : StateTrackingEntity
    {
		private string _docTypeDescr;
		/// <summary>
		/// Because of NotMapped, DocTypeDescr is not part of the stored row and has to be filled in
		/// memory.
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
			// SequenceNumber is an ordinary int; nothing in this class checks its range or whether
			// it is unique.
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
        /// The result is the flag alone, without inspecting any field.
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
