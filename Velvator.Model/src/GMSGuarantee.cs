/*
 * Holds a guarantee keyed by GRN in GMSGuaranteeMap, and each setter stores its value and then
 * calls OnPropertyChanged with the property's name. It owns three child lists: access codes,
 * access-code requests and queries. Its change tracking covers the object itself plus the items
 * directly in those lists.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Velvator.Model
{
    [Serializable]
    public class GMSGuarantee : StateTrackingEntity
    {
        private string _gRN;
        public string GRN
        {
            get { return _gRN; }
            set { _gRN = value; OnPropertyChanged("GRN"); }
        }

        private string _aCodePrim;
        public string ACodePrim
        {
            get { return _aCodePrim; }
            set { _aCodePrim = value; OnPropertyChanged("ACodePrim"); }
        }

        private string _gType;
        public string GType
        {
            get { return _gType; }
            set { _gType = value; OnPropertyChanged("GType"); }
        }

        private string _gRegime;
        public string GRegime
        {
            get { return _gRegime; }
            set { _gRegime = value; OnPropertyChanged("GRegime"); }
        }

        private string _cOGuarantee;
        public string COGuarantee
        {
            get { return _cOGuarantee; }
            set { _cOGuarantee = value; OnPropertyChanged("COGuarantee"); }
        }

        private string _descr;
        public string Descr
        {
            get { return _descr; }
            set { _descr = value; OnPropertyChanged("Descr"); }
        }

        private int _statusID;
        public int StatusID
        {
            get { return _statusID; }
            set { _statusID = value; OnPropertyChanged("StatusID"); }
        }

        private DateTime _statusDT;
        public DateTime StatusDT
        {
            get { return _statusDT; }
            set { _statusDT = value; OnPropertyChanged("StatusDT"); }
        }

        private string _empID;
        public string EmpID
        {
            get { return _empID; }
            set { _empID = value; OnPropertyChanged("EmpID"); }
        }

        /// <summary>
        /// The constructor gives every list an empty List, so HasChanges and SetUnchanged can walk
        /// them without null checks. If null is assigned to one of the lists later, both methods
        /// throw.
        /// </summary>
        public GMSGuarantee()
        {
            GMSAccessCodes = new List<GMSAccessCode>();
            GMSACRequests = new List<GMSACRequest>();
            GMSGQueries = new List<GMSGQuery>();
        }
        #region Navigation Properties
    
        /// <summary>
        /// GMSAccessCodeMap fills GMSAccessCodes, where each GMSAccessCode names this guarantee by
        /// its GRN.
        /// </summary>
        public virtual List<GMSAccessCode> GMSAccessCodes { get; set; }
        public virtual List<GMSACRequest> GMSACRequests { get; set; }
        public virtual List<GMSGQuery> GMSGQueries { get; set; }

        #endregion
    
        /// <summary>
        /// Returns true when this object or any item directly in the three lists has IsChanged set;
        /// children of those items are not checked. For example, with no own change and one edited
        /// access code, the result is true.
        /// </summary>
        public override bool HasChanges()
        {
            return IsChanged || GMSAccessCodes.Any(p => p.IsChanged) || GMSACRequests.Any(p => p.IsChanged) || GMSGQueries.Any(p => p.IsChanged);
        }
    
        /// <summary>
        /// Clears the same flags that HasChanges reads, so HasChanges returns false right
        /// afterwards.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
            GMSAccessCodes.ForEach(p => p.IsChanged = false);
            GMSACRequests.ForEach(p => p.IsChanged = false);
            GMSGQueries.ForEach(p => p.IsChanged = false);
        }
    }
}
