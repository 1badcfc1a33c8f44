/*
 * Defines the DeclGarExclCountry entity and its Entity Framework mapping to the DeclGarExclCountry
 * table. The entity pairs a GRN string and a country code with a DGID value and a DeclGuarantee
 * reference. Its scalar setters call OnPropertyChanged with their own name. HasChanges and
 * SetUnchanged read and reset only the entity's own IsChanged flag, since it holds no child
 * collections.
 */
namespace Velvator.Model
{
    using System;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;

	[Serializable]
    public partial class DeclGarExclCountry :  StateTrackingEntity
	{
		private int _eCID;
		private int _dGID;
		private string _gRN;
		private string _countryCode;
        private DeclGuarantee _declGuarantee;

		public int ECID
		{
			get { return _eCID;}
			set
			{
                _eCID = value;
                OnPropertyChanged("ECID");
			}
		}

		public int DGID
		{
			get { return _dGID;}
			set
			{
                _dGID = value;
                OnPropertyChanged("DGID");
			}
		}

		public string GRN
		{
			get { return _gRN;}
			set
			{
                _gRN = value;
                OnPropertyChanged("GRN");
			}
		}

		public string CountryCode
		{
			get { return _countryCode;}
			set
			{
                _countryCode = value;
                OnPropertyChanged("CountryCode");
			}
		}

        /// <summary>
        /// Plain virtual reference with no change notification; HasChanges does not look at it.
        /// </summary>
        public virtual DeclGuarantee DeclGuarantee
        {
            get { return _declGuarantee; }
            set { _declGuarantee = value; }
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

public class DeclGarExclCountryMap : EntityTypeConfiguration<DeclGarExclCountry>
{
	public DeclGarExclCountryMap()
	{
		// Primary Key
		this.HasKey(t => t.ECID);

		// Properties
		this.Property(t => t.GRN)
			.IsRequired()
			.HasMaxLength(24);

		// IsRequired makes both GRN and CountryCode non-nullable, so saving either as null fails
		// Entity Framework validation. The lengths cap the stored strings at 24 and 2 characters.
		this.Property(t => t.CountryCode)
			.IsRequired()
			.HasMaxLength(2);

		// Table & Column Mappings
		this.ToTable("DeclGarExclCountry");
		this.Property(t => t.ECID).HasColumnName("ECID");
		this.Property(t => t.DGID).HasColumnName("DGID");
		this.Property(t => t.GRN).HasColumnName("GRN");
		this.Property(t => t.CountryCode).HasColumnName("CountryCode");
	}
}
}
