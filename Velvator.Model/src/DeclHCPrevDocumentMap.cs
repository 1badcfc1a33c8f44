/*
 * Maps DeclHCPrevDocument to its same-named table, keyed on PDID. DocType and DocRefNo are
 * required, ComplOfInfo is optional, and columns take the property names. Its shape matches
 * DeclPrevDocumentMap except that the owning column is DHCID rather than DID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCPrevDocumentMap : EntityTypeConfiguration<DeclHCPrevDocument>
    {
        public DeclHCPrevDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.PDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // Not required, so ComplOfInfo may be null; when set it is limited to 35 characters.
            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DeclHCPrevDocument");
            this.Property(t => t.PDID).HasColumnName("PDID");
            // DHCID is only a column here; no relationship is declared.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");
        }
    }
}
