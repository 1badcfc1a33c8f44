/*
 * Maps UserAccount to the UserAccount table, keyed by EmpID, a required string of at most thirteen
 * characters, with Usrn required and the other columns optional.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class UserAccountMap : EntityTypeConfiguration<UserAccount>
    {
        public UserAccountMap()
        {
            // Primary Key
            this.HasKey(t => t.EmpID);

            // Properties
            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            this.Property(t => t.Usrn)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("UserAccount");
            // UserRoleMap gives its EmpID foreign key the same thirteen-character limit, so the
            // two must change together; Pwd, IsLoggedIn, Disabled and LoginDT map to columns of
            // the same names.
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.Usrn).HasColumnName("Usrn");
            this.Property(t => t.Pwd).HasColumnName("Pwd");
            this.Property(t => t.IsLoggedIn).HasColumnName("IsLoggedIn");
            this.Property(t => t.Disabled).HasColumnName("Disabled");
            this.Property(t => t.LoginDT).HasColumnName("LoginDT");
        }
    }
}
