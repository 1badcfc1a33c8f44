/*
 * Maps DeclHCSupportDocument to its table, keyed on SDID. It requires DocType (4) and DocRefNo
 * (70) and allows a nullable ComplOfInfo (35), with each property on a same-named column. It has
 * the same layout as DeclHCPrevDocumentMap plus a DocLineItemNo column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCSupportDocumentMap : EntityTypeConfiguration<DeclHCSupportDocument>
    {
        public DeclHCSupportDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.SDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // Optional and nullable, capped at 35 characters like ComplOfInfo in the other
            // document maps.
            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DeclHCSupportDocument");
            this.Property(t => t.SDID).HasColumnName("SDID");
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            // DocLineItemNo has no facet settings, so its column type follows EF conventions.
            this.Property(t => t.DocLineItemNo).HasColumnName("DocLineItemNo");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");
        }
    }
}
