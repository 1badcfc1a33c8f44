/*
 * Configures the Entity Framework mapping of AddtSCActorRoleCode onto the table of the same name.
 * Code is the required primary key of up to 3 characters, and Descr is a required text of up to
 * 300 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class AddtSCActorRoleCodeMap : EntityTypeConfiguration<AddtSCActorRoleCode>
    {
        public AddtSCActorRoleCodeMap()
        {
            // Primary Key
            HasKey(t => t.Code);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(3);

            Property(t => t.Descr)
                .IsRequired()
                .HasMaxLength(300);

            // Table & Column Mappings
            ToTable("AddtSCActorRoleCode");
            // Naming the columns explicitly keeps the table binding intact even if a property is
            // renamed in the class.
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
