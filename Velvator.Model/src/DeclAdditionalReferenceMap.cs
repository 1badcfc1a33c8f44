/*
 * Maps additional references of a declaration, keyed by ARID, with an optional DocRefNo of up to
 * 70 characters and an optional RefType of up to 4.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclAdditionalReferenceMap : EntityTypeConfiguration<DeclAdditionalReference>
    {
        public DeclAdditionalReferenceMap()
        {
            // Primary Key
            this.HasKey(t => t.ARID);

            // Properties
            this.Property(t => t.DocRefNo)
                .HasMaxLength(70);

            this.Property(t => t.RefType)
                .HasMaxLength(4);

            // Table & Column Mappings
            this.ToTable("DeclAdditionalReference");
            this.Property(t => t.ARID).HasColumnName("ARID");
            // DID links the row to its declaration by value only; no relationship is configured in
            // this map.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            this.Property(t => t.RefType).HasColumnName("RefType");
        }
    }
}
