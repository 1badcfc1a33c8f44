/*
 * Maps DeclCountryRouting to the DeclCountryRouting table for Entity Framework, with CRID as the
 * key and every property bound to a column of the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCountryRoutingMap : EntityTypeConfiguration<DeclCountryRouting>
    {
        public DeclCountryRoutingMap()
        {
            // Primary Key
            this.HasKey(t => t.CRID);

            // Required makes the column non-nullable, and the cap of 2 lets "DE" fit but not
            // "DEU"; the same length also sizes the column when EF creates the schema.
            this.Property(t => t.Country)
                .IsRequired()
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("DeclCountryRouting");
            this.Property(t => t.CRID).HasColumnName("CRID");
            // DID is only a plain column here; this class configures no relationship to another
            // entity.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.Country).HasColumnName("Country");
        }
    }
}
