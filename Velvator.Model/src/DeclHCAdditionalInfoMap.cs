/*
 * Maps DeclHCAdditionalInfo to its table, keyed on AIID. It has a required InfoCode of at most
 * five characters and an optional InfoText of up to 512, and every property is bound to a
 * same-named column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCAdditionalInfoMap : EntityTypeConfiguration<DeclHCAdditionalInfo>
    {
        public DeclHCAdditionalInfoMap()
        {
            // Primary Key
            this.HasKey(t => t.AIID);

            this.Property(t => t.InfoCode)
                .IsRequired()
                .HasMaxLength(5);

            // InfoText is nullable and has the widest cap in these maps; a 513-character value
            // does not fit the column.
            this.Property(t => t.InfoText)
                .HasMaxLength(512);

            // Table & Column Mappings
            this.ToTable("DeclHCAdditionalInfo");
            this.Property(t => t.AIID).HasColumnName("AIID");
            // DHCID matches the key name in DeclHouseConsignmentMap, yet no relationship is
            // defined here, only the column.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.InfoCode).HasColumnName("InfoCode");
            this.Property(t => t.InfoText).HasColumnName("InfoText");
        }
    }
}
