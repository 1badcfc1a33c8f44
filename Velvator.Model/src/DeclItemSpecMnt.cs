/*
 * Defines DeclItemSpecMnt, a state-tracking entity for one text entry linked to a DGIID value. It
 * carries an AddtInfoID code and an optional ExportEC flag and ExportCountry. Each setter stores
 * its value and calls OnPropertyChanged with the property name. HasChanges and SetUnchanged work
 * on the entity's own IsChanged flag alone.
 */
namespace Velvator.Model
{
    using System;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

	[Serializable]
    public partial class DeclItemSpecMnt :  StateTrackingEntity
	{
		private int _dGIID;
		private int _sMID;
		private string _mntText;
		private string _addtInfoID;
		private bool? _exportEC;
		private string _exportCountry;

		public int DGIID
		{
			get { return _dGIID;}
			set
			{
                _dGIID = value;
                OnPropertyChanged("DGIID");
			}
		}

		public int SMID
		{
			get { return _sMID;}
			set
			{
                _sMID = value;
                OnPropertyChanged("SMID");
			}
		}

		public string MntText
		{
			get { return _mntText;}
			set
			{
                _mntText = value;
                OnPropertyChanged("MntText");
			}
		}

		public string AddtInfoID
		{
			get { return _addtInfoID;}
			set
			{
                _addtInfoID = value;
                OnPropertyChanged("AddtInfoID");
			}
		}

		/// <summary>
		/// A nullable bool, so the flag has three states: true, false, or not given (null).
		/// </summary>
		public bool? ExportEC
		{
			get { return _exportEC;}
			set
			{
                _exportEC = value;
                OnPropertyChanged("ExportEC");
			}
		}

		public string ExportCountry
		{
			get { return _exportCountry;}
			set
			{
                _exportCountry = value;
                OnPropertyChanged("ExportCountry");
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
    }
}
