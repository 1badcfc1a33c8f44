/*
 * Maps DeclTransportEqup to its table for Entity Framework, with EID as the key. ContainerID is
 * the only property with a length cap (17 characters), and it stays nullable because it is not
 * marked required.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclTransportEqupMap : EntityTypeConfiguration<DeclTransportEqup>
    {
        public DeclTransportEqupMap()
        {
            // Primary Key
            this.HasKey(t => t.EID);

            // Properties
            this.Property(t => t.ContainerID)
                .HasMaxLength(17);
            
            // Table & Column Mappings
            this.ToTable("DeclTransportEqup");
            // Each of the five properties is bound to a column with its own name.
            this.Property(t => t.EID).HasColumnName("EID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.ContainerID).HasColumnName("ContainerID");
            this.Property(t => t.NumerOfSeals).HasColumnName("NumerOfSeals");

        }
    }
}
