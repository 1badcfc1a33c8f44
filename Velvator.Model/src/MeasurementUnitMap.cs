/*
 * Configures the Entity Framework mapping of MeasurementUnit onto the table of the same name. Code
 * is the required key of up to 12 characters, and Descr is a required text of up to 300
 * characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class MeasurementUnitMap : EntityTypeConfiguration<MeasurementUnit>
    {
        public MeasurementUnitMap()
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
            ToTable("MeasurementUnit");
            // Binding the columns by name here keeps the mapping valid even if the class's
            // properties are later renamed.
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
