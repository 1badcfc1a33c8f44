/*
 * Maps Role to the Role table, keyed by RoleID, a required string of at most four characters, with
 * a required Descr.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class RoleMap : EntityTypeConfiguration<Role>
    {
        public RoleMap()
        {
            // Primary Key
            this.HasKey(t => t.RoleID);

            // Properties
            this.Property(t => t.RoleID)
                .IsRequired()
                .HasMaxLength(4);

            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("Role");
            // UserRoleMap gives its RoleID foreign key the same four-character limit, so both
            // lengths need to change together.
            this.Property(t => t.RoleID).HasColumnName("RoleID");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
