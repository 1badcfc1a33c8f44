/*
 * Maps DeclHCAdditionalReference to its same-named table with ARID as the key. Neither string is
 * marked required, so RefType (up to 4) and DocRefNo (up to 70) may both be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCAdditionalReferenceMap : EntityTypeConfiguration<DeclHCAdditionalReference>
    {
        public DeclHCAdditionalReferenceMap()
        {
            // Primary Key
            this.HasKey(t => t.ARID);

            // No IsRequired here, unlike RefType's counterpart DocType in the document maps, so
            // the column accepts null.
            this.Property(t => t.RefType)
                .HasMaxLength(4);

            this.Property(t => t.DocRefNo)
                .HasMaxLength(70);

            // Table & Column Mappings
            this.ToTable("DeclHCAdditionalReference");
            this.Property(t => t.ARID).HasColumnName("ARID");
            // DHCID is a plain column; this class sets up no link to DeclHouseConsignment.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.RefType).HasColumnName("RefType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
        }
    }
}
