/*
 * Maps the CommTransitCountry code list to the CommTransitCountry table, one row per Code, with
 * both columns required.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class CommTransitCountryMap : EntityTypeConfiguration<CommTransitCountry>
    {
        public CommTransitCountryMap()
        {
            // Primary Key
            this.HasKey(t => t.Code);

            // Properties
            this.Property(t => t.Code)
                .IsRequired();

            // Descr is required like the key, so rows without a description are invalid in the
            // model.
            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("CommTransitCountry");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
