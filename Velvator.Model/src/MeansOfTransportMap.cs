/*
 * Configures the Entity Framework mapping of MeansOfTransport onto the table of the same name.
 * Code is the required key of up to 12 characters, and Descr is a required text of up to 300
 * characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class MeansOfTransportMap : EntityTypeConfiguration<MeansOfTransport>
    {
        public MeansOfTransportMap()
        {
            // Primary Key
            HasKey(t => t.Code);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(12);

            Property(t => t.Descr)
                .IsRequired()
                .HasMaxLength(300);

            // Table & Column Mappings
            ToTable("MeansOfTransport");
            // The explicit column names equal the property names, so the table's columns must keep
            // exactly these names.
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
