/*
 * Maps DeclCIAdditionalReference onto its same-named table. ARID is the key, RefType is required
 * with at most 4 characters, and DocRefNo is optional.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCIAdditionalReferenceMap : EntityTypeConfiguration<DeclCIAdditionalReference>
    {
        public DeclCIAdditionalReferenceMap()
        {
            // Primary Key
            this.HasKey(t => t.ARID);

            this.Property(t => t.RefType)
                .IsRequired()
                .HasMaxLength(4);

            // DocRefNo is optional here, although the same-named property is required in
            // DeclCIPrevDocumentMap and DeclCISupportingDocumentMap.
            this.Property(t => t.DocRefNo)
                .HasMaxLength(70);

            this.ToTable("DeclCIAdditionalReference");
            this.Property(t => t.ARID).HasColumnName("ARID");
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.RefType).HasColumnName("RefType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
        }
    }
}
