/*
 * Configures the COCORole link between a customs office and a CORole code: the pair forms the key,
 * so each office holds each role at most once, and both halves are foreign keys to their code
 * tables.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class COCORoleMap : EntityTypeConfiguration<COCORole>
    {
        public COCORoleMap()
        {
            // Primary Key
            this.HasKey(t => new { t.COCode, t.CORole });

            // Properties
            this.Property(t => t.COCode)
                .IsRequired()
                .HasMaxLength(8);

            this.Property(t => t.CORole)
                .IsRequired()
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("COCORole");
            this.Property(t => t.COCode).HasColumnName("COCode");
            this.Property(t => t.CORole).HasColumnName("CORole");
            this.Property(t => t.IsActive).HasColumnName("IsActive");

            // Relationships
            this.HasRequired(t => t.CORole1)
                .WithMany()
                .HasForeignKey(t => t.CORole);

            this.HasRequired(t => t.CustomsOffice)
                .WithMany()
                .HasForeignKey(t => t.COCode);
        }
    }
}
