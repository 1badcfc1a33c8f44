/*
 * Defines DeclItemPackage, a state-tracking entity for one package record tied to a DGIID value.
 * It holds marks, a kind code, nullable PackNo and PceNo counts, and an in-memory kind
 * description. Its setters store the value and call OnPropertyChanged with the property name.
 * HasChanges and SetUnchanged use only the entity's own IsChanged flag. An empty partial
 * DeclGoodsItemMetadata class is also declared.
 */
namespace Velvator.Model
{
    using System;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

	[Serializable]
    public partial class DeclItemPackage :  StateTrackingEntity
	{
        private int _dGIID;
        private int _packID;
        private string _marks;
        private string _kind;
        private int? _packNo;
        private int? _pceNo;
        private string _kindDescr;

		public int DGIID
		{
            get { return _dGIID; }
            set
            {
                _dGIID = value;
                OnPropertyChanged("DGIID");
            }
		}

		public int PackID
		{
            get { return _packID; }
            set
            {
                _packID = value;
                OnPropertyChanged("PackID");
            }
		}

		public string Marks
		{
            get { return _marks; }
            set
            {
                _marks = value;
                OnPropertyChanged("Marks");
            }
		}

		public string Kind
		{
            get { return _kind; }
            set
            {
                _kind = value;
                OnPropertyChanged("Kind");
            }
		}

		/// <summary>
		/// Nullable, so a count that is not given is stored as null rather than zero.
		/// </summary>
		public int? PackNo
		{
            get { return _packNo; }
            set
            {
                _packNo = value;
                OnPropertyChanged("PackNo");
            }
		}

		public int? PceNo
		{
            get { return _pceNo; }
            set
            {
                _pceNo = value;
                OnPropertyChanged("PceNo");
            }
		}

        public override bool HasChanges()
        {
            return IsChanged;
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
        }

        /// <summary>
        /// NotMapped means it is never loaded from or saved to the database, so it holds only what
        /// code assigns.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string KindDescr
        {
            get { return _kindDescr; }
            set { _kindDescr = value; OnPropertyChanged("KindDescr"); }
        }
    }

public partial class DeclGoodsItemMetadata
{

}
}
