/*
 * Entity Framework configuration for the DeclarationTypeSecurity lookup table, keyed on Code. Code
 * is also marked required, and Descr is required with at most 300 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclarationTypeSecuritylMap : EntityTypeConfiguration<DeclarationTypeSecurity>
  {
    public DeclarationTypeSecuritylMap()
    {
      // Primary Key
      this.HasKey(t => t.Code);

      // Properties
      this.Property(t => t.Code)
          .IsRequired();

      this.Property(t => t.Descr)
          .IsRequired()
          .HasMaxLength(300);

      // Table & Column Mappings
      this.ToTable("DeclarationTypeSecurity");
      this.Property(t => t.Code).HasColumnName("Code");
      this.Property(t => t.Descr).HasColumnName("Descr");
    }
  }
}
