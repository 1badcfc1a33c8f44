/*
 * Entity Framework code-first configuration for the DAEvent entity. It sets DAEID as the primary
 * key, caps the length of the text properties, and binds the type to the DAEvent table. Each
 * property is mapped to a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    /// <summary>
    /// The settings take effect only when this configuration is registered with the model builder
    /// that builds the context's model.
    /// </summary>
    public class DAEventMap : EntityTypeConfiguration<DAEvent>
    {
        /// <summary>
        /// The order of calls does not matter, because each call adds a setting to the same
        /// configuration. A property configured twice, such as Place under both Properties and
        /// Column Mappings, keeps both settings.
        /// </summary>
        public DAEventMap()
        {
            // Primary Key
            this.HasKey(t => t.DAEID);

            // Properties
            this.Property(t => t.Place)
                .HasMaxLength(35);

            // Country and the other country fields use a length of two, so each holds a two-letter
            // code.
            this.Property(t => t.Country)
                .HasMaxLength(2);

            this.Property(t => t.Information)
                .HasMaxLength(350);

            this.Property(t => t.EndAuthority)
                .HasMaxLength(35);

            this.Property(t => t.EndPlace)
                .HasMaxLength(35);

            this.Property(t => t.EndCountry)
                .HasMaxLength(2);

            // The TS-prefixed properties repeat the End fields with their own lengths, and
            // TSIdentityMeans is capped at 27 characters.
            this.Property(t => t.TSIdentityMeans)
                .HasMaxLength(27);

            this.Property(t => t.TSNationalityMeans)
                .HasMaxLength(2);

            this.Property(t => t.TSEndAuthority)
                .HasMaxLength(35);

            this.Property(t => t.TSEndPlace)
                .HasMaxLength(35);

            this.Property(t => t.TSEndCountry)
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("DAEvent");
            // These explicit column names pin the table schema, so renaming a C# property here
            // does not rename its column.
            this.Property(t => t.DAEID).HasColumnName("DAEID");
            this.Property(t => t.DAID).HasColumnName("DAID");
            this.Property(t => t.Place).HasColumnName("Place");
            this.Property(t => t.Country).HasColumnName("Country");
            // AReg, Flag, EndDate, SealNumber and TSNewTransportMode get only a column name, so
            // they keep Entity Framework's default column settings.
            this.Property(t => t.AReg).HasColumnName("AReg");
            this.Property(t => t.Flag).HasColumnName("Flag");
            this.Property(t => t.Information).HasColumnName("Information");
            this.Property(t => t.EndDate).HasColumnName("EndDate");
            this.Property(t => t.EndAuthority).HasColumnName("EndAuthority");
            this.Property(t => t.EndPlace).HasColumnName("EndPlace");
            this.Property(t => t.EndCountry).HasColumnName("EndCountry");
            this.Property(t => t.SealNumber).HasColumnName("SealNumber");
            this.Property(t => t.TSIdentityMeans).HasColumnName("TSIdentityMeans");
            this.Property(t => t.TSNationalityMeans).HasColumnName("TSNationalityMeans");
            this.Property(t => t.TSNewTransportMode).HasColumnName("TSNewTransportMode");
            this.Property(t => t.TSEndDate).HasColumnName("TSEndDate");
            this.Property(t => t.TSEndAuthority).HasColumnName("TSEndAuthority");
            this.Property(t => t.TSEndPlace).HasColumnName("TSEndPlace");
            this.Property(t => t.TSEndCountry).HasColumnName("TSEndCountry");
        }
    }
}
