/*
 * Maps the DeclAuth entity onto the DeclAuth table with Entity Framework's fluent API. AuthID is
 * the key, and AuthType and ReferenceNumber get required and length rules that EF checks when
 * saving. Each column name is given explicitly and matches its property name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclAuthMap : EntityTypeConfiguration<DeclAuth>
    {
        public DeclAuthMap()
        {
            // Primary Key
            this.HasKey(t => t.AuthID);

            // Properties
            this.Property(t => t.AuthType)
                .IsRequired()
                .HasMaxLength(4);

            // With this cap, a 36-character ReferenceNumber fails EF validation on SaveChanges
            // before any SQL is sent.
            this.Property(t => t.ReferenceNumber)
                .IsRequired()
                .HasMaxLength(35);

            this.ToTable("DeclAuth");
            this.Property(t => t.AuthID).HasColumnName("AuthID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.AuthType).HasColumnName("AuthType");
            this.Property(t => t.ReferenceNumber).HasColumnName("ReferenceNumber");
        }
    }
}
