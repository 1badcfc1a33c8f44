/*
 * Entity Framework fluent configuration for UnLocode: it sets Code as the key, sets the length and
 * required rules, maps the entity to the "UnLocode" table and names its columns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations;

namespace Velvator.Model
{
    public class UnLocodeMap : EntityTypeConfiguration<UnLocode>
    {
        public UnLocodeMap()
        {
			// Code is both the key and a required string of at most 12 characters.
			this.HasKey(t => t.Code);
			// Properties
			this.Property(t => t.Code).IsRequired().HasMaxLength(12);
			this.Property(t => t.Descr).IsRequired().HasMaxLength(300);
			// Coordinates has no IsRequired call, so the column allows null, up to 20 characters.
			this.Property(t => t.Coordinates).HasMaxLength(20);
			ToTable("UnLocode");
            // A second Property call on Code adds the column name to the same configuration.
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.Coordinates).HasColumnName("Coordinates");
		}
    }
}
