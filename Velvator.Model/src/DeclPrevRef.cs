/*
 * Serializable entity holding one previous-document reference for a goods item: the goods item and
 * PDID values, a document type, a reference number and extra information, plus a display-only type
 * description. Each setter stores the value and raises a change notification named after the
 * property. HasChanges and SetUnchanged only read and clear the inherited IsChanged flag.
 */
namespace Velvator.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    public class DeclPrevRef : StateTrackingEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// DGIID is a non-nullable int here, unlike the nullable DGIID in DeclItemSGI, so each
        /// reference carries a goods item value.
        /// </summary>
        private int _dGIID;
    
        public int DGIID
        {
            get
            {
                return _dGIID;
            }
            set
            {
                _dGIID = value;
                OnPropertyChanged("DGIID");
            }
        }
    
        private int _pDID;
    
        public int PDID
        {
            get
            {
                return _pDID;
            }
            set
            {
                _pDID = value;
                OnPropertyChanged("PDID");
            }
        }
    
        private string _docType;
    
        public string DocType
        {
            get
            {
                return _docType;
            }
            set
            {
                _docType = value;
                OnPropertyChanged("DocType");
            }
        }
    
        private string _docRefNo;
    
        public string DocRefNo
        {
            get
            {
                return _docRefNo;
            }
            set
            {
                _docRefNo = value;
                OnPropertyChanged("DocRefNo");
            }
        }
    
        /// <summary>
        /// ComplInfo has no length or required rule set in this class.
        /// </summary>
        private string _complInfo;
    
        public string ComplInfo
        {
            get
            {
                return _complInfo;
            }
            set
            {
                _complInfo = value;
                OnPropertyChanged("ComplInfo");
            }
        }

        /// <summary>
        /// This is the backing field for the display-only description below.
        /// </summary>
        private string _docTypeDescr;

        /// <summary>
        /// NotMapped keeps this property out of the table, so its value is not saved or loaded and
        /// must be set again after each load. Setting it still raises a change notification like
        /// the stored properties.
        /// </summary>
        [NotMapped]
        public string DocTypeDescr
        {
            get
            {
                return _docTypeDescr;
            }
            set
            {
                _docTypeDescr = value;
                OnPropertyChanged("DocTypeDescr");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Setting the unmapped DocTypeDescr does not affect this result unless the base class
        /// updates IsChanged in OnPropertyChanged.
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
