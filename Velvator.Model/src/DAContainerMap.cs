/*
 * Maps the DAContainer entity onto the DAContainer table for Entity Framework, keyed on
 * DAContainerID, with ContainerNo limited to 17 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DAContainerMap : EntityTypeConfiguration<DAContainer>
    {
        public DAContainerMap()
        {
            // Primary Key
            this.HasKey(t => t.DAContainerID);

            // Properties
            this.Property(t => t.ContainerNo)
                .HasMaxLength(17);

            // Table & Column Mappings
            this.ToTable("DAContainer");
            this.Property(t => t.DAContainerID).HasColumnName("DAContainerID");
            // This map sets only a column name for DAEID, with no length or required rule.
            this.Property(t => t.DAEID).HasColumnName("DAEID");
            this.Property(t => t.ContainerNo).HasColumnName("ContainerNo");
        }
    }
}
