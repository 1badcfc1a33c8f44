/*
 * Maps DeclCOTransit onto the DeclCOTransit table. COTID is the key and COCode is a required
 * string of at most 8 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCOTransitMap : EntityTypeConfiguration<DeclCOTransit>
    {
        public DeclCOTransitMap()
        {
            // Primary Key
            this.HasKey(t => t.COTID);

            this.Property(t => t.COCode)
                .IsRequired()
                .HasMaxLength(8);

            this.ToTable("DeclCOTransit");
            this.Property(t => t.COTID).HasColumnName("COTID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.COCode).HasColumnName("COCode");
            // ArrivalDate gets only a column name; whether it is nullable depends on its CLR type.
            this.Property(t => t.ArrivalDate).HasColumnName("ArrivalDate");
        }
    }
}
