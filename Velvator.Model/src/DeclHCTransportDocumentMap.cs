/*
 * Maps DeclHCTransportDocument to its same-named table, keyed on TDID. It requires DocType (up to
 * 4) and DocRefNo (up to 70) and maps every property to a column of the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCTransportDocumentMap : EntityTypeConfiguration<DeclHCTransportDocument>
    {
        public DeclHCTransportDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.TDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            // Both strings are required here; unlike the previous and support document maps, this
            // map has no optional ComplOfInfo.
            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // Table & Column Mappings
            this.ToTable("DeclHCTransportDocument");
            this.Property(t => t.TDID).HasColumnName("TDID");
            // DHCID is a plain column, with no navigation configured.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
        }
    }
}
