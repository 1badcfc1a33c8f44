/*
 * Maps Partner to the Partner table for Entity Framework 6, keyed by PartnerID, with Name as the
 * only required property.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class PartnerMap : EntityTypeConfiguration<Partner>
    {
        public PartnerMap()
        {
            // Primary Key
            this.HasKey(t => t.PartnerID);

            // Properties
            this.Property(t => t.Name)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("Partner");
            // PartnerID is store-generated by EF6 convention; TIN, Address, PostCode, City and
            // Country map to nullable columns of the same names, so any of them may be left empty.
            this.Property(t => t.PartnerID).HasColumnName("PartnerID");
            this.Property(t => t.TIN).HasColumnName("TIN");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.Address).HasColumnName("Address");
            this.Property(t => t.PostCode).HasColumnName("PostCode");
            this.Property(t => t.City).HasColumnName("City");
            this.Property(t => t.Country).HasColumnName("Country");
        }
    }
}
