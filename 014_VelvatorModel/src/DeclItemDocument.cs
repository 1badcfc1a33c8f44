namespace Velvator.Model
{
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

	public partial class DeclItemSGIMap : EntityTypeConfiguration<DeclItemSGI>
	{
		/// <summary>
		/// SGICode and Quantity are mapped without length or required rules, so their limits come
		/// only from the column types.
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

/// <summary>
/// Uses the same limits as DeclPrevRef: DocType 6 and DocRefNo 35, both required, and ComplInfo 26,
/// optional. DocID is the key.
/// </summary>
public class DeclItemDocumentMap : EntityTypeConfiguration<DeclItemDocument>
{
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
