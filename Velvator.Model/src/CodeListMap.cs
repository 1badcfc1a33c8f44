/*
 * Maps the generic CodeList table with CLID as the key; Code is not unique here, so the same code
 * can appear under several CLType values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class CodeListMap : EntityTypeConfiguration<CodeList>
    {
        public CodeListMap()
        {
            // Primary Key
            this.HasKey(t => t.CLID);

            // Properties
            this.Property(t => t.CLType)
                .IsRequired();

            this.Property(t => t.Code)
                .IsRequired();

            this.Property(t => t.Name)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("CodeList");
            this.Property(t => t.CLID).HasColumnName("CLID");
            this.Property(t => t.CLType).HasColumnName("CLType");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Name).HasColumnName("Name");
            // ValidFrom and ValidTo are non-nullable DateTime properties, so every row has both
            // bounds; a new row carries DateTime.MinValue until they are set.
            this.Property(t => t.ValidFrom).HasColumnName("ValidFrom");
            this.Property(t => t.ValidTo).HasColumnName("ValidTo");
        }
    }
}
