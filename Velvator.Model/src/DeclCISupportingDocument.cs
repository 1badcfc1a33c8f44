/*
 * Change-tracked entity for one supporting-document entry: document type, reference number, an
 * optional line item number and a completion text. Setters assign their field and then raise
 * OnPropertyChanged with the property's name. Change state is the inherited IsChanged flag, read
 * by HasChanges and cleared by SetUnchanged.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCISupportingDocument : StateTrackingEntity
    {
		private string _docTypeDescr;
		/// <summary>
		/// NotMapped makes DocTypeDescr a memory-only value that Entity Framework neither reads nor
		/// writes.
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
		/// The nullable int lets a document without a line item number hold null instead of 0.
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
			// No equality check is made, so every assignment raises the notification, even one
			// that repeats the current value.
			set { _complOfInfo = value; OnPropertyChanged("ComplOfInfo"); }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }
        /// <summary>
        /// Clears the flag while keeping all values, so the current state becomes the new baseline.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
        }
        #endregion
    }
}
