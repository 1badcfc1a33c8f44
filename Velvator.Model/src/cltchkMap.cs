/*
 * Entity Framework configuration that stores cltchk in table cltchk, keyed by RB of at most two
 * characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class cltchkMap : EntityTypeConfiguration<cltchk>
    {
        public cltchkMap()
        {
            // Primary Key
            HasKey(t => t.RB);

            // Properties
            Property(t => t.RB)
                .IsRequired()
                .HasMaxLength(2);

            // DTS is an eight-byte, fixed-length row version that the database sets on each write.
            // EF uses it as a concurrency token, so an update fails with a concurrency exception
            // when the stored value no longer matches.
            Property(t => t.DTS)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(8)
                .IsRowVersion();

            // Table & Column Mappings
            ToTable("cltchk");
            Property(t => t.RB).HasColumnName("RB");
            Property(t => t.DTS).HasColumnName("DTS");
        }
    }
}
