/*
 * Holds the columns of one event row as change-notifying properties, plus two child lists
 * (containers and seals), and reports whether it or any child has been edited. Each scalar setter
 * stores the value and then calls the base OnPropertyChanged with the property's own name. The two
 * list properties are plain accessors. The constructor gives both lists empty instances, and
 * HasChanges and SetUnchanged rely on that because they walk the lists without null checks.
 */
namespace Velvator.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

	[Serializable]
    public partial class DAEvent :  StateTrackingEntity
	{
		/// <summary>
		/// The nullable types (bool?, DateTime?, int?) let a value be absent. An event with no end
		/// date keeps _endDate null rather than DateTime.MinValue.
		/// </summary>
		private int _dAEID;
		private int _dAID;
		private string _place;
		private string _country;
		private bool? _aReg;
		private bool? _flag;
		private string _information;
		private DateTime? _endDate;
		private string _endAuthority;
		private string _endPlace;
		private string _endCountry;
		private int? _sealNumber;
		private string _tSIdentityMeans;
		private string _tSNationalityMeans;
		private int? _tSNewTransportMode;
		private DateTime? _tSEndDate;
		private string _tSEndAuthority;
		private string _tSEndPlace;
		private string _tSEndCountry;
        private List<DAContainer> _daContainers;
        private List<DASeal> _daSeals;

        /// <summary>
        /// Starts both child lists empty so HasChanges and SetUnchanged can call Any and ForEach on
        /// a new event. Assigning null to either list later would make those calls throw.
        /// </summary>
        public DAEvent()
        {
            DAContainers = new List<DAContainer>();
            DASeals = new List<DASeal>();
        }

		public int DAEID
		{
			get { return _dAEID;}
			// The setter does not compare against the old value, so assigning the same value again
			// still calls OnPropertyChanged. The string passed must match the property name
			// exactly.
			set
			{
                _dAEID = value;
                OnPropertyChanged("DAEID");
			}
		}

		public int DAID
		{
			get { return _dAID;}
			set
			{
                _dAID = value;
                OnPropertyChanged("DAID");
			}
		}

		public string Place
		{
			get { return _place;}
			set
			{
                _place = value;
                OnPropertyChanged("Place");
			}
		}

		public string Country
		{
			get { return _country;}
			set
			{
                _country = value;
                OnPropertyChanged("Country");
			}
		}

		public bool? AReg
		{
			get { return _aReg;}
			set
			{
                _aReg = value;
                OnPropertyChanged("AReg");
			}
		}

		public bool? Flag
		{
			get { return _flag;}
			set
			{
                _flag = value;
                OnPropertyChanged("Flag");
			}
		}

		public string Information
		{
			get { return _information;}
			set
			{
                _information = value;
                OnPropertyChanged("Information");
			}
		}

        public DateTime? EndDate
		{
			get { return _endDate;}
			set
			{
                _endDate = value;
                OnPropertyChanged("EndDate");
			}
		}

		public string EndAuthority
		{
			get { return _endAuthority;}
			set
			{
                _endAuthority = value;
                OnPropertyChanged("EndAuthority");
			}
		}

		public string EndPlace
		{
			get { return _endPlace;}
			set
			{
                _endPlace = value;
                OnPropertyChanged("EndPlace");
			}
		}

		public string EndCountry
		{
			get { return _endCountry;}
			set
			{
                _endCountry = value;
                OnPropertyChanged("EndCountry");
			}
		}

		public int? SealNumber
		{
			get { return _sealNumber;}
			set
			{
                _sealNumber = value;
                OnPropertyChanged("SealNumber");
			}
		}

		public string TSIdentityMeans
		{
			get { return _tSIdentityMeans;}
			set
			{
                _tSIdentityMeans = value;
                OnPropertyChanged("TSIdentityMeans");
			}
		}

		public string TSNationalityMeans
		{
			get { return _tSNationalityMeans;}
			set
			{
                _tSNationalityMeans = value;
                OnPropertyChanged("TSNationalityMeans");
			}
		}

		public int? TSNewTransportMode
		{
			get { return _tSNewTransportMode;}
			set
			{
                _tSNewTransportMode = value;
                OnPropertyChanged("TSNewTransportMode");
			}
		}

		public DateTime? TSEndDate
		{
			get { return _tSEndDate;}
			set
			{
                _tSEndDate = value;
                OnPropertyChanged("TSEndDate");
			}
		}

		public string TSEndAuthority
		{
			get { return _tSEndAuthority;}
			set
			{
                _tSEndAuthority = value;
                OnPropertyChanged("TSEndAuthority");
			}
		}

		public string TSEndPlace
		{
			get { return _tSEndPlace;}
			set
			{
                _tSEndPlace = value;
                OnPropertyChanged("TSEndPlace");
			}
		}

		public string TSEndCountry
		{
			get { return _tSEndCountry;}
			set
			{
                _tSEndCountry = value;
                OnPropertyChanged("TSEndCountry");
			}
		}

		/// <summary>
		/// Virtual so Entity Framework can override it on a proxy. The setter calls no
		/// OnPropertyChanged, so swapping in a new list is not reported that way.
		/// </summary>
		public virtual List<DAContainer> DAContainers
		{
            get { return _daContainers; }
            set { _daContainers = value; }
		}

		public virtual List<DASeal> DASeals
		{
            get { return _daSeals; }
            set { _daSeals = value; }
		}

        public override bool HasChanges()
        {
            // Uses the non-short-circuit | so all three parts are evaluated. For example, an
            // unchanged event with one edited seal among three gives false | false | true = true.
            return IsChanged | DAContainers.Any(p => p.IsChanged) | DASeals.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            IsChanged = false;
            // Sets each child's IsChanged directly instead of calling the child's own
            // SetUnchanged, so only that one flag per container and seal is reset.
            DAContainers.ForEach(p => p.IsChanged = false);
            DASeals.ForEach(p => p.IsChanged = false);
        }
    }
}
