/*
 * Maps Employee to the Employee table, keyed by an EmpID of up to 13 characters. It also sets up
 * the one-to-one login account and the one-to-many role rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class EmployeeMap : EntityTypeConfiguration<Employee>
    {
        public EmployeeMap()
        {
            // Primary Key
            this.HasKey(t => t.EmpID);

            // Properties
            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // Table & Column Mappings
            this.ToTable("Employee");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.FirstName).HasColumnName("FirstName");
            this.Property(t => t.LastName).HasColumnName("LastName");
            this.Property(t => t.CRNo).HasColumnName("CRNo");

            // Relationships
            this.HasOptional(t => t.UserAccount)
                .WithRequired(t => t.Employee);

            // Each UserRole must belong to an employee and links to it through its own EmpID
            // column; a role has no navigation back to Employee.
            this.HasMany(t => t.UserRoles)
                .WithRequired()
                .HasForeignKey(t => t.EmpID);
        }
    }
}
