/*
 * Configures the Entity Framework mapping of DeclAddSupplyChainActor onto the table of the same
 * name, with SCAID as the primary key and each property bound to a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclAddSupplyChainActorMap : EntityTypeConfiguration<DeclAddSupplyChainActor>
    {
        public DeclAddSupplyChainActorMap()
        {
            // Primary Key
            HasKey(t => t.SCAID);

            // Properties
            Property(t => t.ActorRole)
                .IsRequired()
                .HasMaxLength(3);

            // IDNo is required and capped at 17 characters, and ActorRole at 3, the same length as
            // the AddtSCActorRoleCode key.
            Property(t => t.IDNo)
                .IsRequired()
                .HasMaxLength(17);

            // Table & Column Mappings
            ToTable("DeclAddSupplyChainActor");
            Property(t => t.SCAID).HasColumnName("SCAID");
            // DID and SequenceNumber get no length or required rule here, so Entity Framework's
            // conventions for their types apply.
            Property(t => t.DID).HasColumnName("DID");
            Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            Property(t => t.ActorRole).HasColumnName("ActorRole");
            Property(t => t.IDNo).HasColumnName("IDNo");
        }
    }
}
