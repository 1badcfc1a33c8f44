/*
 * Entity Framework configuration mapping DeclCIDangerousGood to the DeclCIDangerousGoods table,
 * keyed on DGID. UNNumber is required and limited to 4 characters, while CIID is mapped only as a
 * plain column with no relationship configured here.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclCIDangerousGoodMap : EntityTypeConfiguration<DeclCIDangerousGood>
  {
    public DeclCIDangerousGoodMap()
    {
      // Primary Key
      this.HasKey(t => t.DGID);

      // Properties
      this.Property(t => t.UNNumber)
          .IsRequired()
          .HasMaxLength(4);

      // Table & Column Mappings
      this.ToTable("DeclCIDangerousGoods");
      this.Property(t => t.DGID).HasColumnName("DGID");
      this.Property(t => t.CIID).HasColumnName("CIID");
      this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
      this.Property(t => t.UNNumber).HasColumnName("UNNumber");
    }
  }
}
