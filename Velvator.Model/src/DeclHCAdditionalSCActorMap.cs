/*
 * Maps DeclHCAdditionalSCActor to its table, keyed on SCAID. Both SCActorRole (at most 3) and
 * SCActorID (at most 17) are required, so each row must carry a role and an identifier.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCAdditionalSCActorMap : EntityTypeConfiguration<DeclHCAdditionalSCActor>
    {
        public DeclHCAdditionalSCActorMap()
        {
            // Primary Key
            this.HasKey(t => t.SCAID);

            this.Property(t => t.SCActorRole)
                .IsRequired()
                .HasMaxLength(3);

            // The 17-character cap matches ConsignorID and ConsigneeID in DeclHouseConsignmentMap.
            this.Property(t => t.SCActorID)
                .IsRequired()
                .HasMaxLength(17);

            // Table & Column Mappings
            this.ToTable("DeclHCAdditionalSCActor");
            this.Property(t => t.SCAID).HasColumnName("SCAID");
            // DHCID is mapped only as a column, with no relationship configured.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.SCActorRole).HasColumnName("SCActorRole");
            this.Property(t => t.SCActorID).HasColumnName("SCActorID");
        }
    }
}
