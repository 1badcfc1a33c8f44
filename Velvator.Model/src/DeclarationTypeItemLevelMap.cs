/*
 * Configures the Entity Framework mapping of DeclarationTypeItemLevel onto the table of the same
 * name. Code is the required primary key of up to 12 characters, and Descr is a required text.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclarationTypeItemLevelMap : EntityTypeConfiguration<DeclarationTypeItemLevel>
    {
        public DeclarationTypeItemLevelMap()
        {
            // Primary Key
            HasKey(t => t.Code);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(12);

            // Because Descr is required and capped at 300 characters, Entity Framework validation
            // on save rejects a null or longer value.
            Property(t => t.Descr)
                .IsRequired()
                .HasMaxLength(300);

            // Table & Column Mappings
            ToTable("DeclarationTypeItemLevel");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
