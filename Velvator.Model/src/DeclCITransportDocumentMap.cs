/*
 * Entity Framework configuration mapping DeclCITransportDocument to its table with TDID as key.
 * CIID and SequenceNumber are plain columns with no relationship configured.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclCITransportDocumentMap : EntityTypeConfiguration<DeclCITransportDocument>
  {
    public DeclCITransportDocumentMap()
    {
      // Primary Key
      this.HasKey(t => t.TDID);

      // Properties
      this.Property(t => t.DocType)
          .IsRequired()
          .HasMaxLength(4);

      // DocRefNo is required and capped at 70 characters, so an entity without a reference, or
      // with a longer one, fails validation on SaveChanges.
      this.Property(t => t.DocRefNo)
          .IsRequired()
          .HasMaxLength(70);

      // Table & Column Mappings
      this.ToTable("DeclCITransportDocument");
      this.Property(t => t.TDID).HasColumnName("TDID");
      this.Property(t => t.CIID).HasColumnName("CIID");
      this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
      this.Property(t => t.DocType).HasColumnName("DocType");
      this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
    }
  }
}
