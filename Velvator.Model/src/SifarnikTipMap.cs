/*
 * Entity Framework configuration for SifarnikTip. Both key columns take values supplied by the
 * caller, and Naziv is required with at most 200 characters. The mapped table is SifarnikTip.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    public class SifarnikTipMap : EntityTypeConfiguration<SifarnikTip>
    {
        public SifarnikTipMap()
        {
            // Primary Key
            this.HasKey(t => new { t.SifarnikTip1, t.RBPodpodela });

            // Properties
            this.Property(t => t.SifarnikTip1)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.RBPodpodela)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // IsRequired makes the column non-null, so a SifarnikTip whose Naziv is null cannot be
            // saved.
            this.Property(t => t.Naziv)
                .IsRequired()
                .HasMaxLength(200);

            // Table & Column Mappings
            this.ToTable("SifarnikTip");
            // C# does not allow a member named SifarnikTip inside the class SifarnikTip, so the
            // property is SifarnikTip1 and this line maps it to the SifarnikTip column.
            this.Property(t => t.SifarnikTip1).HasColumnName("SifarnikTip");
            this.Property(t => t.RBPodpodela).HasColumnName("RBPodpodela");
            this.Property(t => t.Naziv).HasColumnName("Naziv");
        }
    }
}
