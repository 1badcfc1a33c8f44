/*
 * Entity Framework context for master data that exposes declaration statuses and roles. Its model
 * registers five entity mappings, three of them without a DbSet, so user accounts, employees and
 * user-role links are still part of the model.
 */
#region Using Directives

using System.Data.Entity;

using Velvator.Model;

#endregion

namespace Velvator.Data
{
    public class MasterDataContext : BaseContext<MasterDataContext>
    {
        #region Properties (2) 

        public DbSet<DeclarationStatus> DeclarationStatuses { get; set; }
        public DbSet<Role> Roles { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new DeclarationStatusMap());
            modelBuilder.Configurations.Add(new RoleMap());
            // UserAccountMap, EmployeeMap and UserRoleMap have no DbSet here; registering them
            // lets the model include those entities even though they cannot be queried from this
            // context directly.
            modelBuilder.Configurations.Add(new UserAccountMap());
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new UserRoleMap());
        }

        #endregion Methods 
    }
}
