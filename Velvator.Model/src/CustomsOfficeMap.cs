/*
 * Maps CustomsOffice rows keyed by Code; only Code and Descr are required, and the address,
 * contact and SupCO columns may be null.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class CustomsOfficeMap : EntityTypeConfiguration<CustomsOffice>
    {
        public CustomsOfficeMap()
        {
            // Primary Key
            this.HasKey(t => t.Code);

            // Properties
            this.Property(t => t.Code)
                .IsRequired();

            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("CustomsOffice");
            // COCORoleMap uses this Code as the target of its COCode foreign key.
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.Address).HasColumnName("Address");
            this.Property(t => t.PostCode).HasColumnName("PostCode");
            this.Property(t => t.City).HasColumnName("City");
            this.Property(t => t.Country).HasColumnName("Country");
            this.Property(t => t.Email).HasColumnName("Email");
            // SupCO is a plain column with no relationship configured, so Entity Framework does
            // not check that it names an existing office.
            this.Property(t => t.SupCO).HasColumnName("SupCO");
        }
    }
}
