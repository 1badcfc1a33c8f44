/*
 * Defines the DeclInternary entity, one country row tied to a DID value, and three Entity
 * Framework mappings for DeclPrevRef, DeclItemContainer and DeclInternary, each to its same-named
 * table. The entity's setters call OnPropertyChanged, and HasChanges reports only its own flag.
 * CountryDescr is kept in memory only.
 */
namespace Velvator.Model
{
    using System;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;

	[Serializable]
    public partial class DeclInternary :  StateTrackingEntity
	{
        private int _dIID;
        private int _dID;
        private string _country;
        private string _countryDescr;

		public int DIID
		{
            get { return _dIID; }
            set
            {
                _dIID = value;
                OnPropertyChanged("DIID");
            }
		}

		public int DID
		{
			get { return _dID;}
			set
			{
                _dID = value;
                OnPropertyChanged("DID");
			}
		}

		public string Country
		{
            get { return _country; }
            set
            {
                _country = value;
                OnPropertyChanged("Country");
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
        /// NotMapped keeps Entity Framework from looking for a CountryDescr column. The value is
        /// neither loaded nor saved and stays null until code sets it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string CountryDescr
        {
            get { return _countryDescr; }
            set { _countryDescr = value; OnPropertyChanged("CountryDescr"); }
        }
    }

/// <summary>
/// Maps DeclPrevRef with PDID as the key. DocType, DocRefNo and ComplInfo are capped at 6, 35 and
/// 26 characters. Only the first two are required, so ComplInfo may be null.
/// </summary>
public class DeclPrevRefMap : EntityTypeConfiguration<DeclPrevRef>
{
	public DeclPrevRefMap()
	{
		// Primary Key
		this.HasKey(t => t.PDID);

		// Properties
		this.Property(t => t.DocType)
			.IsRequired()
			.HasMaxLength(6);

		this.Property(t => t.DocRefNo)
			.IsRequired()
			.HasMaxLength(35);

		this.Property(t => t.ComplInfo)
			.HasMaxLength(26);

		// Table & Column Mappings
		this.ToTable("DeclPrevRef");
		this.Property(t => t.DGIID).HasColumnName("DGIID");
		this.Property(t => t.PDID).HasColumnName("PDID");
		this.Property(t => t.DocType).HasColumnName("DocType");
		this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
		this.Property(t => t.ComplInfo).HasColumnName("ComplInfo");
	}
}

/// <summary>
/// The key is DGICID. ContainerNo is required and at most 17 characters, and DGIID is mapped as an
/// ordinary column.
/// </summary>
public class DeclItemContainerMap : EntityTypeConfiguration<DeclItemContainer>
{
	public DeclItemContainerMap()
	{
		// Primary Key
		this.HasKey(t => t.DGICID);

		// Properties
		this.Property(t => t.ContainerNo)
			.IsRequired()
			.HasMaxLength(17);

		// Table & Column Mappings
		this.ToTable("DeclItemContainer");
		this.Property(t => t.DGICID).HasColumnName("DGICID");
		this.Property(t => t.DGIID).HasColumnName("DGIID");
		this.Property(t => t.ContainerNo).HasColumnName("ContainerNo");
	}
}

public class DeclInternaryMap : EntityTypeConfiguration<DeclInternary>
{
	/// <summary>
	/// Country is required and capped at 2 characters, and DIID is the key; CountryDescr gets no
	/// mapping because the entity marks it NotMapped.
	/// </summary>
	public DeclInternaryMap()
	{
		// Primary Key
		this.HasKey(t => t.DIID);

		// Properties
		this.Property(t => t.Country)
			.IsRequired()
			.HasMaxLength(2);

		// Table & Column Mappings
		this.ToTable("DeclInternary");
		this.Property(t => t.DIID).HasColumnName("DIID");
		this.Property(t => t.DID).HasColumnName("DID");
		this.Property(t => t.Country).HasColumnName("Country");
	}
}
}
