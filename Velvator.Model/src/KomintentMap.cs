/*
 * Entity Framework fluent configuration for Komintent, done entirely in the constructor. It makes
 * KomintentID the key, caps the length of every string property, and maps the type to the
 * Komintent table with each property on a column of the same name. It affects the model only when
 * it is added to a DbModelBuilder's configurations.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class KomintentMap : EntityTypeConfiguration<Komintent>
    {
        public KomintentMap()
        {
            // Primary Key
            this.HasKey(t => t.KomintentID);

            // Properties
            this.Property(t => t.PIB)
                .HasMaxLength(13);

            this.Property(t => t.Naziv)
                .HasMaxLength(100);

            this.Property(t => t.Adresa)
                .HasMaxLength(100);

            // HasMaxLength sets the column size the model expects. For example, PostBroj allows 5
            // characters, so a six-character value is over the mapped length.
            this.Property(t => t.PostBroj)
                .HasMaxLength(5);

            this.Property(t => t.Telefon)
                .HasMaxLength(20);

            this.Property(t => t.Email)
                .HasMaxLength(30);

            this.Property(t => t.Mesto)
                .HasMaxLength(50);

            this.Property(t => t.ZiroRacun)
                .HasMaxLength(20);

            this.Property(t => t.MaticniBroj)
                .HasMaxLength(15);

            this.Property(t => t.Kontakt)
                .HasMaxLength(50);

            this.Property(t => t.ZP)
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("Komintent");
            // These column names are the same as the property names. If a property is renamed and
            // its string is left as is, the property stays bound to the old column.
            this.Property(t => t.KomintentID).HasColumnName("KomintentID");
            this.Property(t => t.PIB).HasColumnName("PIB");
            this.Property(t => t.Naziv).HasColumnName("Naziv");
            this.Property(t => t.Adresa).HasColumnName("Adresa");
            this.Property(t => t.PostBroj).HasColumnName("PostBroj");
            this.Property(t => t.Telefon).HasColumnName("Telefon");
            this.Property(t => t.Email).HasColumnName("Email");
            this.Property(t => t.Mesto).HasColumnName("Mesto");
            this.Property(t => t.ZiroRacun).HasColumnName("ZiroRacun");
            this.Property(t => t.MaticniBroj).HasColumnName("MaticniBroj");
            this.Property(t => t.Kontakt).HasColumnName("Kontakt");
            this.Property(t => t.ZP).HasColumnName("ZP");
        }
    }
}
