/*
 * Maps DeclarationType to the DeclarationType table, keyed by Code. Both Code and Descr are
 * required and keep their property names as column names.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclarationTypeMap : EntityTypeConfiguration<DeclarationType>
    {
        public DeclarationTypeMap()
        {
            // Primary Key
            this.HasKey(t => t.Code);

            // Properties
            this.Property(t => t.Code)
                .IsRequired();

            // A null Descr fails Entity Framework validation when the entity is saved.
            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("DeclarationType");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
