/*
 * Entity Framework configuration mapping DeclNonArrivalInfo to its table, keyed on NAIID. The
 * holder block (ID, name, street, post code, city, country) is all required, while every consignee
 * string is optional, so a row can carry a holder but no consignee. Length limits are checked by
 * Entity Framework validation when changes are saved. DID is mapped as a plain column with no
 * relationship configured here.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclNonArrivalInfoMap : EntityTypeConfiguration<DeclNonArrivalInfo>
  {
    public DeclNonArrivalInfoMap()
    {
      // Primary Key
      this.HasKey(t => t.NAIID);

      // Properties
      this.Property(t => t.EmpID)
          .IsRequired()
          .HasMaxLength(13);

      // StatusID is configured as a string rather than a number: it is required and holds at most
      // 3 characters. StatusDT below has no facet set.
      this.Property(t => t.StatusID)
          .IsRequired()
          .HasMaxLength(3);

      this.Property(t => t.MRN)
          .IsRequired()
          .HasMaxLength(18);

      this.Property(t => t.CODestinationActual)
          .HasMaxLength(8);

      this.Property(t => t.COEnquiryDeparture)
          .HasMaxLength(8);

      this.Property(t => t.HolderID)
          .IsRequired()
          .HasMaxLength(17);

      // Unlike HolderID, HolderTIRID is optional, though it shares the 17-character limit.
      this.Property(t => t.HolderTIRID)
          .HasMaxLength(17);

      this.Property(t => t.HolderName)
          .IsRequired()
          .HasMaxLength(35);

      this.Property(t => t.HolderStreet)
          .IsRequired()
          .HasMaxLength(35);

      this.Property(t => t.HolderPostCode)
          .IsRequired()
          .HasMaxLength(9);

      this.Property(t => t.HolderCity)
          .IsRequired()
          .HasMaxLength(35);

      // HolderCountry allows at most 2 characters, so a 2-letter value fits but a 3-letter one
      // fails validation on save.
      this.Property(t => t.HolderCountry)
          .IsRequired()
          .HasMaxLength(2);

      this.Property(t => t.Infromation)
          .HasMaxLength(140);

      // From here on every consignee field is optional. The lengths mirror the holder fields: 17
      // for the ID, 35 for name, street and city, 9 for post code and 2 for country.
      this.Property(t => t.ConsigneeID)
          .HasMaxLength(17);

      this.Property(t => t.ConsigneeName)
          .HasMaxLength(35);

      this.Property(t => t.ConsigneeStreet)
          .HasMaxLength(35);

      this.Property(t => t.ConsigneePostCode)
          .HasMaxLength(9);

      this.Property(t => t.ConsigneeCity)
          .HasMaxLength(35);

      this.Property(t => t.ConsigneeCountry)
          .HasMaxLength(2);

      // Table & Column Mappings
      this.ToTable("DeclNonArrivalInfo");
      this.Property(t => t.NAIID).HasColumnName("NAIID");
      this.Property(t => t.DID).HasColumnName("DID");
      this.Property(t => t.CreateDT).HasColumnName("CreateDT");
      this.Property(t => t.EmpID).HasColumnName("EmpID");
      this.Property(t => t.StatusID).HasColumnName("StatusID");
      this.Property(t => t.StatusDT).HasColumnName("StatusDT");
      this.Property(t => t.MRN).HasColumnName("MRN");
      this.Property(t => t.CODestinationActual).HasColumnName("CODestinationActual");
      this.Property(t => t.COEnquiryDeparture).HasColumnName("COEnquiryDeparture");
      this.Property(t => t.HolderID).HasColumnName("HolderID");
      this.Property(t => t.HolderTIRID).HasColumnName("HolderTIRID");
      this.Property(t => t.HolderName).HasColumnName("HolderName");
      this.Property(t => t.HolderStreet).HasColumnName("HolderStreet");
      this.Property(t => t.HolderPostCode).HasColumnName("HolderPostCode");
      this.Property(t => t.HolderCity).HasColumnName("HolderCity");
      this.Property(t => t.HolderCountry).HasColumnName("HolderCountry");
      // DeliveryTC11Date, like CreateDT and StatusDT, gets only a column name.
      this.Property(t => t.DeliveryTC11Date).HasColumnName("DeliveryTC11Date");
      this.Property(t => t.Infromation).HasColumnName("Infromation");
      this.Property(t => t.ConsigneeID).HasColumnName("ConsigneeID");
      this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
      // ConsigneeStatus has no length or required setting above, so only its column name is
      // configured.
      this.Property(t => t.ConsigneeStatus).HasColumnName("ConsigneeStatus");
      this.Property(t => t.ConsigneeStreet).HasColumnName("ConsigneeStreet");
      this.Property(t => t.ConsigneePostCode).HasColumnName("ConsigneePostCode");
      this.Property(t => t.ConsigneeCity).HasColumnName("ConsigneeCity");
      this.Property(t => t.ConsigneeCountry).HasColumnName("ConsigneeCountry");
    }
  }
}
