/*
 * Entity Framework configuration that maps Sifarnik to the Sifarnik table. The key is made of
 * SifarnikTip, RedniBroj and RBPodpodela, and Sifra, Vrednost and Napomena have length caps. Datum
 * and Verzija get only a column name.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    public class SifarnikMap : EntityTypeConfiguration<Sifarnik>
    {
        public SifarnikMap()
        {
            // Primary Key
            this.HasKey(t => new { t.SifarnikTip, t.RedniBroj, t.RBPodpodela });

            // Properties
            this.Property(t => t.SifarnikTip)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // With DatabaseGeneratedOption.None, EF inserts whatever key values the caller set. A
            // new row left at 0, 0, 0 goes in with those zeros, and a second row with the same
            // three values clashes on the key.
            this.Property(t => t.RedniBroj)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.RBPodpodela)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.Sifra)
                .HasMaxLength(50);

            this.Property(t => t.Vrednost)
                .HasMaxLength(500);

            this.Property(t => t.Napomena)
                .HasMaxLength(100);

            // Table & Column Mappings
            this.ToTable("Sifarnik");
            // Each column name here equals its property name.
            this.Property(t => t.SifarnikTip).HasColumnName("SifarnikTip");
            this.Property(t => t.RedniBroj).HasColumnName("RedniBroj");
            this.Property(t => t.RBPodpodela).HasColumnName("RBPodpodela");
            this.Property(t => t.Sifra).HasColumnName("Sifra");
            this.Property(t => t.Vrednost).HasColumnName("Vrednost");
            this.Property(t => t.Datum).HasColumnName("Datum");
            this.Property(t => t.Verzija).HasColumnName("Verzija");
            this.Property(t => t.Napomena).HasColumnName("Napomena");


        }
    }
}
