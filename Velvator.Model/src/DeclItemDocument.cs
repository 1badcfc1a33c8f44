/*
 * Configures Entity Framework storage for DeclItemSGI and DeclItemDocument, and defines the
 * DeclItemDocument entity itself. The DeclItemSGI mapping sets only its key and column names,
 * while the DeclItemDocument mapping adds required flags and length caps. The entity stores its
 * values in backing fields and calls OnPropertyChanged from each setter. It overrides HasChanges
 * and SetUnchanged to use only its own IsChanged flag.
 */
namespace Velvator.Model
{
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

	public partial class DeclItemSGIMap : EntityTypeConfiguration<DeclItemSGI>
	{
		/// <summary>
		/// No length or required rules are set here, so SGICode and Quantity keep Entity
		/// Framework's defaults for their types.
		/// </summary>
		public DeclItemSGIMap()
		{
			// Primary Key
			this.HasKey(t => t.SGIID);

			// Table & Column Mappings
			this.ToTable("DeclItemSGI");
			this.Property(t => t.SGIID).HasColumnName("SGIID");
			this.Property(t => t.DGIID).HasColumnName("DGIID");
			this.Property(t => t.SGICode).HasColumnName("SGICode");
			this.Property(t => t.Quantity).HasColumnName("Quantity");
		}
    }

public class DeclItemDocumentMap : EntityTypeConfiguration<DeclItemDocument>
{
	/// <summary>
	/// Uses the same limits as the DeclPrevRef mapping: DocType up to 6 characters and DocRefNo up
	/// to 35, both required, and ComplInfo up to 26 and optional. DocID is the key, not DGIID.
	/// </summary>
	public DeclItemDocumentMap()
	{
		// Primary Key
		this.HasKey(t => t.DocID);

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
		this.ToTable("DeclItemDocument");
		this.Property(t => t.DGIID).HasColumnName("DGIID");
		this.Property(t => t.DocID).HasColumnName("DocID");
		this.Property(t => t.DocType).HasColumnName("DocType");
		this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
		this.Property(t => t.ComplInfo).HasColumnName("ComplInfo");
	}
}
}

namespace Velvator.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Unlike the other entities here, this class is not partial, so all of its members must stay
    /// in this declaration.
    /// </summary>
    [Serializable]
    public class DeclItemDocument : StateTrackingEntity
    {
        #region Primitive Properties

        private string _docTypeDescr;

        /// <summary>
        /// Not mapped to any column. Entity Framework neither reads nor writes it, so it keeps
        /// whatever value code assigns in memory.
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
    
        private int _docID;
    
        public int DocID
        {
            get
            {
                return _docID;
            }
            set
            {
                _docID = value;
                OnPropertyChanged("DocID");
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

        #endregion

        #region Methods

        /// <summary>
        /// With no child collections, the entity's own IsChanged flag is the whole answer.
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
