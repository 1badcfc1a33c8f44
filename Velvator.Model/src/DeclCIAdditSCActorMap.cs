/*
 * Configures DeclCIAdditSCActor for the DeclCIAdditSCActor table. SCAID is the key, and
 * SCActorRole and SCActorID are non-nullable strings with length caps of 3 and 17.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCIAdditSCActorMap : EntityTypeConfiguration<DeclCIAdditSCActor>
    {
        public DeclCIAdditSCActorMap()
        {
            // Primary Key
            this.HasKey(t => t.SCAID);

            this.Property(t => t.SCActorRole)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.SCActorID)
                .IsRequired()
                .HasMaxLength(17);

            this.ToTable("DeclCIAdditSCActor");
            this.Property(t => t.SCAID).HasColumnName("SCAID");
            // CIID gets only a column name; this class configures no relationship for it.
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.SCActorRole).HasColumnName("SCActorRole");
            this.Property(t => t.SCActorID).HasColumnName("SCActorID");
        }
    }
}
