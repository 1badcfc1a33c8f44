/*
 * Maps DeclCIPrevDocument onto the DeclCIPrevDocument table with PDID as the key. Only DocType and
 * DocRefNo are required. TypeOfPackages, MsrUnit and ComplOfInfo are length-capped but may be
 * null. The remaining properties get only explicit column names equal to their property names.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCIPrevDocumentMap : EntityTypeConfiguration<DeclCIPrevDocument>
    {
        public DeclCIPrevDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.PDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            // With a 70-character cap and IsRequired, both a null DocRefNo and a 71-character
            // DocRefNo are rejected by EF validation on SaveChanges.
            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // The 2-character cap matches TypeOfPackages in DeclCIPackagingMap, so values can be
            // copied between the two entities without exceeding either limit.
            this.Property(t => t.TypeOfPackages)
                .HasMaxLength(2);

            this.Property(t => t.MsrUnit)
                .HasMaxLength(4);

            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            this.ToTable("DeclCIPrevDocument");
            this.Property(t => t.PDID).HasColumnName("PDID");
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            // GoodsItemNo, NumberOfPackages and Quantity get only column names, so their
            // nullability and store types come from EF conventions for their CLR types.
            this.Property(t => t.GoodsItemNo).HasColumnName("GoodsItemNo");
            this.Property(t => t.TypeOfPackages).HasColumnName("TypeOfPackages");
            this.Property(t => t.NumberOfPackages).HasColumnName("NumberOfPackages");
            this.Property(t => t.MsrUnit).HasColumnName("MsrUnit");
            this.Property(t => t.Quantity).HasColumnName("Quantity");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");
        }
    }
}
