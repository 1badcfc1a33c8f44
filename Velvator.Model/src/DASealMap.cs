/*
 * Configures how Entity Framework stores DASeal. DASID is the primary key, SealID is limited to 20
 * characters, and the entity maps to the DASeal table with each column named after its property.
 */
namespace Velvator.Model
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

    public partial class DASealMap : EntityTypeConfiguration<DASeal>
    {

        public DASealMap()
        {
            // Primary Key
            this.HasKey(t => t.DASID);

            // Properties
            this.Property(t => t.SealID)
                .HasMaxLength(20);

            // Table & Column Mappings
            this.ToTable("DASeal");
            this.Property(t => t.DASID).HasColumnName("DASID");
            this.Property(t => t.DAEID).HasColumnName("DAEID");
            this.Property(t => t.SealID).HasColumnName("SealID");
        }
    }
}
