/*
 * Entity Framework configuration for DeclItemPackage: PackID is the key, Kind is a required code
 * of at most three characters, and Marks is optional with up to 42 characters. All properties map
 * to same-named columns in the DeclItemPackage table.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclItemPackageMap : EntityTypeConfiguration<DeclItemPackage>
    {
        public DeclItemPackageMap()
        {
            // Primary Key
            this.HasKey(t => t.PackID);

            // Properties
            this.Property(t => t.Marks)
                .HasMaxLength(42);

            this.Property(t => t.Kind)
                .IsRequired()
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("DeclItemPackage");
            // DGIID is an ordinary column here, so it does not need to be unique per row.
            this.Property(t => t.DGIID).HasColumnName("DGIID");
            this.Property(t => t.PackID).HasColumnName("PackID");
            this.Property(t => t.Marks).HasColumnName("Marks");
            this.Property(t => t.Kind).HasColumnName("Kind");
            this.Property(t => t.PackNo).HasColumnName("PackNo");
            this.Property(t => t.PceNo).HasColumnName("PceNo");
        }
    }
}
