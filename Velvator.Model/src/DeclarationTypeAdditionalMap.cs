/*
 * Maps DeclarationTypeAdditional, a code and description pair, onto the DeclarationTypeAdditional
 * table with the string Code as its key.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclarationTypeAdditionalMap : EntityTypeConfiguration<DeclarationTypeAdditional>
    {
        public DeclarationTypeAdditionalMap()
        {
            // Code is the key, is required and has a length of 1. The table can therefore hold at
            // most one row for each distinct single character.
            this.HasKey(t => t.Code);

            this.Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(1);

            this.Property(t => t.Descr)
                .IsRequired()
                .HasMaxLength(300);

            this.ToTable("DeclarationTypeAdditional");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
