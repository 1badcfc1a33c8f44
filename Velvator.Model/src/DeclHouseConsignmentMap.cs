/*
 * Configures how Entity Framework maps DeclHouseConsignment to the DeclHouseConsignment table,
 * keyed on DHCID. No string property here is marked required, so each one may be null; the
 * constructor only caps lengths. The consignor and consignee groups use the same caps, but only
 * the consignor has contact name, phone and email. The column mappings then bind each property to
 * a column of the same name. DHCID also appears as a plain column in the DeclHC maps, but none of
 * those classes configures a relationship.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclHouseConsignmentMap : EntityTypeConfiguration<DeclHouseConsignment>
    {
        public DeclHouseConsignmentMap()
        {
            // Primary Key
            this.HasKey(t => t.DHCID);

            // Both country fields allow two characters, so "FR" fits and "FRA" does not; null is
            // allowed because IsRequired is not called.
            this.Property(t => t.CountryOfDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryOfDestination)
                .HasMaxLength(2);

            // Optional, up to 35 characters.
            this.Property(t => t.RefNoUCR)
                .HasMaxLength(35);

            // The 17-character cap on consignor and consignee IDs matches SCActorID in
            // DeclHCAdditionalSCActorMap, so an identifier stored there fits here too.
            this.Property(t => t.ConsignorID)
                .HasMaxLength(17);

            this.Property(t => t.ConsignorName)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorStreet)
                .HasMaxLength(35);

            // Postcodes are limited to nine characters on both the consignor and consignee side.
            this.Property(t => t.ConsignorPostCode)
                .HasMaxLength(9);

            this.Property(t => t.ConsignorCity)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorCountry)
                .HasMaxLength(2);

            // Contact name allows 70 characters, twice the 35 allowed for the party name.
            this.Property(t => t.ConsignorContactName)
                .HasMaxLength(70);

            this.Property(t => t.ConsignorContactPhone)
                .HasMaxLength(35);

            // Email gets the widest cap in this map, 256 characters.
            this.Property(t => t.ConsignorContactEmail)
                .HasMaxLength(256);

            // The consignee block repeats the consignor caps (17, 35, 35, 9, 35, 2) but has no
            // contact fields.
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

            // A single optional character.
            this.Property(t => t.MethodOfPayment)
                .HasMaxLength(1);

            // Table & Column Mappings
            this.ToTable("DeclHouseConsignment");
            // DHCID is the key that the DeclHC maps carry as a same-named column.
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            // DID is only a column here; no relationship is configured.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.CountryOfDispatch).HasColumnName("CountryOfDispatch");
            this.Property(t => t.CountryOfDestination).HasColumnName("CountryOfDestination");
            // GrossMass and DomesticGoods get no facets, so their column types follow EF
            // conventions for their property types.
            this.Property(t => t.GrossMass).HasColumnName("GrossMass");
            this.Property(t => t.RefNoUCR).HasColumnName("RefNoUCR");
            this.Property(t => t.DomesticGoods).HasColumnName("DomesticGoods");
            this.Property(t => t.ConsignorID).HasColumnName("ConsignorID");
            this.Property(t => t.ConsignorName).HasColumnName("ConsignorName");
            this.Property(t => t.ConsignorStreet).HasColumnName("ConsignorStreet");
            this.Property(t => t.ConsignorPostCode).HasColumnName("ConsignorPostCode");
            this.Property(t => t.ConsignorCity).HasColumnName("ConsignorCity");
            this.Property(t => t.ConsignorCountry).HasColumnName("ConsignorCountry");
            this.Property(t => t.ConsignorContactName).HasColumnName("ConsignorContactName");
            this.Property(t => t.ConsignorContactPhone).HasColumnName("ConsignorContactPhone");
            this.Property(t => t.ConsignorContactEmail).HasColumnName("ConsignorContactEmail");
            this.Property(t => t.ConsigneeID).HasColumnName("ConsigneeID");
            this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
            this.Property(t => t.ConsigneeStreet).HasColumnName("ConsigneeStreet");
            this.Property(t => t.ConsigneePostCode).HasColumnName("ConsigneePostCode");
            this.Property(t => t.ConsigneeCity).HasColumnName("ConsigneeCity");
            this.Property(t => t.ConsigneeCountry).HasColumnName("ConsigneeCountry");
            this.Property(t => t.MethodOfPayment).HasColumnName("MethodOfPayment");
        }
    }
}
