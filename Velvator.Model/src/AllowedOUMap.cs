/*
 * Entity Framework configuration that stores AllowedOU in table AllowedOU, with a composite key
 * made of OUID and Referat, both required short strings.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class AllowedOUMap : EntityTypeConfiguration<AllowedOU>
    {
        public AllowedOUMap()
        {
            // Primary Key
            HasKey(t => new { t.OUID, t.Referat});

            // Properties
            Property(t => t.OUID)
                .IsRequired()
                .HasMaxLength(3);

            // OUID allows at most three characters and Referat at most four. EF validation on save
            // rejects any longer value.
            Property(t => t.Referat)
                .IsRequired()
                .HasMaxLength(4);

            // Table & Column Mappings
            ToTable("AllowedOU");
            Property(t => t.OUID).HasColumnName("OUID");
            Property(t => t.Referat).HasColumnName("Referat");
        }
    }
}
