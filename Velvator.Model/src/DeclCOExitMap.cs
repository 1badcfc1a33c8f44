/*
 * Maps DeclCOExit onto the DeclCOExit table. COEID is the key and COCode is a required string of
 * at most 8 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCOExitMap : EntityTypeConfiguration<DeclCOExit>
    {
        public DeclCOExitMap()
        {
            // Primary Key
            this.HasKey(t => t.COEID);

            // The 8-character limit matches COCode in DeclCOTransitMap and CODestinationActual in
            // DeclarationUnloadMap.
            this.Property(t => t.COCode)
                .IsRequired()
                .HasMaxLength(8);

            this.ToTable("DeclCOExit");
            this.Property(t => t.COEID).HasColumnName("COEID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.COCode).HasColumnName("COCode");
        }
    }
}
