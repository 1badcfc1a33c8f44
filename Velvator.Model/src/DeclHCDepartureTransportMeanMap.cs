/*
 * Maps DeclHCDepartureTransportMean for Entity Framework, keyed on TMID. TMIDNo (35) and
 * TMNationality (2) are required strings, and each property is bound to a same-named column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHCDepartureTransportMeanMap : EntityTypeConfiguration<DeclHCDepartureTransportMean>
    {
        public DeclHCDepartureTransportMeanMap()
        {
            // Primary Key
            this.HasKey(t => t.TMID);

            this.Property(t => t.TMIDNo)
                .IsRequired()
                .HasMaxLength(35);

            // Two characters, required: a null or a three-character value cannot be stored.
            this.Property(t => t.TMNationality)
                .IsRequired()
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("DeclHCDepartureTransportMeans");
            this.Property(t => t.TMID).HasColumnName("TMID");
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            // TMTypeID gets no facets, so nullability and type follow EF conventions for its
            // property type.
            this.Property(t => t.TMTypeID).HasColumnName("TMTypeID");
            this.Property(t => t.TMIDNo).HasColumnName("TMIDNo");
            this.Property(t => t.TMNationality).HasColumnName("TMNationality");
        }
    }
}
