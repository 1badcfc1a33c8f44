/*
 * Configures how Entity Framework Code First stores NaimPrilozenaIsprava in the
 * NaimPrilozeneIsprave table. The constructor sets a composite key of BrojDeklaracije, NaimRBr and
 * RedniBroj, caps string lengths, maps each property to a same-named column, and ties each row to
 * a required DeklaracijaNaimenovanje through the first two key columns. Deleting that parent
 * deletes its rows by cascade. The map takes effect when it is registered with a DbModelBuilder's
 * configurations.
 */
namespace Velvator.Model
{
    using System.Data.Entity.ModelConfiguration;
    
    // NaimPrilozenaIspravaMap
    public class NaimPrilozenaIspravaMap : EntityTypeConfiguration<NaimPrilozenaIsprava>
    {
        /// <summary>
        /// All settings are made in this constructor, so the map is complete when it returns;
        /// BrojDeklaracije is both a key part and required, limited to 14 characters.
        /// </summary>
        public NaimPrilozenaIspravaMap()
        {
            // Primary Key
            this.HasKey(t => new { t.BrojDeklaracije, t.NaimRBr, t.RedniBroj });

            // Properties
            this.Property(t => t.BrojDeklaracije)
                .IsRequired()
                .HasMaxLength(14);

            // Both numeric key parts are marked as not generated, so the caller must assign
            // NaimRBr and RedniBroj before saving, because the database does not number these rows
            // itself.
            this.Property(t => t.NaimRBr)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            this.Property(t => t.RedniBroj)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            this.Property(t => t.Sifra)
                .HasMaxLength(3);

            this.Property(t => t.Zbirni)
                .HasMaxLength(1);

            this.Property(t => t.OriginalDok)
                .HasMaxLength(30);

            // Iznos, Godina and Datum are stored as text, so their limits of 30, 4 and 15
            // characters bound the length of the stored text rather than a numeric or date range.
            this.Property(t => t.Iznos)
                .HasMaxLength(30);

            this.Property(t => t.CI)
                .HasMaxLength(5);

            this.Property(t => t.VrstaIsprave)
                .HasMaxLength(10);

            this.Property(t => t.BrojDok)
                .HasMaxLength(20);

            this.Property(t => t.Godina)
                .HasMaxLength(4);

            this.Property(t => t.Proizvod)
                .HasMaxLength(30);

            this.Property(t => t.Datum)
                .HasMaxLength(15);

            this.Property(t => t.PIB)
                .HasMaxLength(13);

            this.Property(t => t.Valuta)
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("NaimPrilozeneIsprave");
            // Explicit column names here equal the property names, so renaming a property in code
            // keeps the same database column only as long as these strings stay unchanged.
            this.Property(t => t.BrojDeklaracije).HasColumnName("BrojDeklaracije");
            this.Property(t => t.NaimRBr).HasColumnName("NaimRBr");
            this.Property(t => t.RedniBroj).HasColumnName("RedniBroj");
            this.Property(t => t.Sifra).HasColumnName("Sifra");
            this.Property(t => t.Zbirni).HasColumnName("Zbirni");
            this.Property(t => t.OriginalDok).HasColumnName("OriginalDok");
            this.Property(t => t.Iznos).HasColumnName("Iznos");
            this.Property(t => t.CI).HasColumnName("CI");
            this.Property(t => t.VrstaIsprave).HasColumnName("VrstaIsprave");
            this.Property(t => t.BrojDok).HasColumnName("BrojDok");
            this.Property(t => t.Godina).HasColumnName("Godina");
            this.Property(t => t.Proizvod).HasColumnName("Proizvod");
            this.Property(t => t.Datum).HasColumnName("Datum");
            this.Property(t => t.PIB).HasColumnName("PIB");
            this.Property(t => t.Valuta).HasColumnName("Valuta");

            // Relationships
            this.HasRequired(t => t.DeklaracijaNaimenovanje)
                .WithMany()
                .HasForeignKey(d => new { d.BrojDeklaracije, d.NaimRBr })
                .WillCascadeOnDelete(true);

        }
    }
}
