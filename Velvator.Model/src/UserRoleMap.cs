/*
 * Maps UserRole, the link between a user account and a role, to the UserRole table. Its composite
 * key of EmpID and RoleID allows one row per user and role, and each key part is also the foreign
 * key of a required relationship.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class UserRoleMap : EntityTypeConfiguration<UserRole>
    {
        public UserRoleMap()
        {
            // Primary Key
            this.HasKey(t => new { t.EmpID, t.RoleID });

            // Properties
            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // The lengths 13 and 4 match the keys set in UserAccountMap and RoleMap, which the
            // foreign keys point to.
            this.Property(t => t.RoleID)
                .IsRequired()
                .HasMaxLength(4);

            // Table & Column Mappings
            this.ToTable("UserRole");
            // RoleStatus, EnableDate and DisableDate are mapped without constraints, so this map
            // allows null wherever their property types allow it.
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.RoleID).HasColumnName("RoleID");
            this.Property(t => t.RoleStatus).HasColumnName("RoleStatus");
            this.Property(t => t.EnableDate).HasColumnName("EnableDate");
            this.Property(t => t.DisableDate).HasColumnName("DisableDate");

            // Relationships
            this.HasRequired(t => t.Role)
                .WithMany(t => t.UserRoles)
                .HasForeignKey(t => t.RoleID);

            // WithMany() with no argument gives UserAccount no collection of its UserRoles, and
            // EF6 turns on cascade delete for required relationships by convention unless it is
            // switched off.
            this.HasRequired(t => t.UserAccount)
                .WithMany()
                .HasForeignKey(t => t.EmpID);
        }
    }
}
