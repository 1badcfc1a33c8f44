/*
 * Entity Framework context for user accounts, employees, user roles and roles, registering one
 * mapping class for each and clearing change flags when saving.
 */
using Velvator.Model;
using System.Data.Entity;
using System.Linq;

namespace Velvator.Data
{
    public class EmplyeeContext : BaseContext<EmplyeeContext>
    {
        public DbSet<UserAccount> UserAccounts { get; set; }
        public DbSet<Employee> Employees { get; set; }

        public DbSet<UserRole> UserRoles { get; set; }
        public DbSet<Role> Roles { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new EmployeeMap());

            modelBuilder.Configurations.Add(new UserRoleMap());
            modelBuilder.Configurations.Add(new RoleMap());
        }

        public override int SaveChanges()
        {
            // Before the base save runs, IsChanged is reset on every tracked StateTrackingEntity,
            // whatever its entry state.
            foreach (var entity in ChangeTracker.Entries()
                .Where(e => e.Entity is StateTrackingEntity)
                .Select(e => e.Entity as StateTrackingEntity))
            {
                entity.IsChanged = false;
            }

            return base.SaveChanges();
        }   
    }
}
