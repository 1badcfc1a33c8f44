/*
 * Change-tracked entity describing one packaging entry: a package type code, an optional package
 * count and shipping marks. Each setter writes its field and then calls OnPropertyChanged with the
 * property's name. HasChanges returns the inherited IsChanged flag, and SetUnchanged clears it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable()]
    public class DeclCIPackaging : StateTrackingEntity
    {
		private string _typeOfPackagesDescr;
		/// <summary>
		/// NotMapped excludes TypeOfPackagesDescr from the Entity Framework mapping, so the
		/// database never supplies or stores it.
		/// </summary>
		[NotMapped()]
		public string TypeOfPackagesDescr { get { return _typeOfPackagesDescr; } set { _typeOfPackagesDescr = value; OnPropertyChanged("TypeOfPackagesDescr"); } }

#region Properties

		private int _pID;
		public int PID
		{
			get { return _pID; }
			set { _pID = value; OnPropertyChanged("PID"); }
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

		private string _typeOfPackages;
		public string TypeOfPackages
		{
			get { return _typeOfPackages; }
			set { _typeOfPackages = value; OnPropertyChanged("TypeOfPackages"); }
		}

		private int? _numberOfPackages;
		/// <summary>
		/// The int? type lets "no count given" (null) stay distinct from a count of 0.
		/// </summary>
		public int? NumberOfPackages
		{
			get { return _numberOfPackages; }
			set { _numberOfPackages = value; OnPropertyChanged("NumberOfPackages"); }
		}

		private string _shippingMarks;
		public string ShippingMarks
		{
			get { return _shippingMarks; }
			// Setting ShippingMarks to the same string still raises the notification, because no
			// comparison is made.
			set { _shippingMarks = value; OnPropertyChanged("ShippingMarks"); }
		}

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
