/*
 * Serializable, change-tracked entity for one previous-document entry. It carries the document
 * type and reference, a goods item number, package details, a measurement unit with a quantity,
 * and a completion text. Every setter stores its value and then calls the inherited
 * OnPropertyChanged with a literal property name. HasChanges and SetUnchanged read and reset the
 * inherited IsChanged flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCIPrevDocument : StateTrackingEntity
    {
		private string _docTypeDescr;
		/// <summary>
		/// NotMapped keeps DocTypeDescr out of persistence, so it is never loaded from or written
		/// to the table.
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

		private int _goodsItemNo;
		/// <summary>
		/// GoodsItemNo is a plain int and cannot be null; a new instance holds 0 here until it is
		/// set.
		/// </summary>
		public int GoodsItemNo
		{
			get { return _goodsItemNo; }
			set { _goodsItemNo = value; OnPropertyChanged("GoodsItemNo"); }
		}

		private string _typeOfPackages;
		public string TypeOfPackages
		{
			get { return _typeOfPackages; }
			set { _typeOfPackages = value; OnPropertyChanged("TypeOfPackages"); }
		}

		private int? _numberOfPackages;
		/// <summary>
		/// A null NumberOfPackages means no count was given, which is different from a count of 0.
		/// </summary>
		public int? NumberOfPackages
		{
			get { return _numberOfPackages; }
			set { _numberOfPackages = value; OnPropertyChanged("NumberOfPackages"); }
		}

		private string _msrUnit;
		public string MsrUnit
		{
			get { return _msrUnit; }
			set { _msrUnit = value; OnPropertyChanged("MsrUnit"); }
		}

		private decimal? _quantity;
		/// <summary>
		/// Quantity is a nullable decimal, so null means no quantity, while 0 is a real value.
		/// </summary>
		public decimal? Quantity
		{
			get { return _quantity; }
			set { _quantity = value; OnPropertyChanged("Quantity"); }
		}

		private string _complOfInfo;
		public string ComplOfInfo
		{
			get { return _complOfInfo; }
			// The literal "ComplOfInfo" has to match the property name, because the notification
			// uses it verbatim.
			set { _complOfInfo = value; OnPropertyChanged("ComplOfInfo"); }
		}

        /// <summary>
        /// Only the flag is consulted; no property values are compared here.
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
