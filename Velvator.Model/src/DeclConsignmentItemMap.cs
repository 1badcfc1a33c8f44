/*
 * Maps DeclConsignmentItem, the widest entity in these maps, onto the DeclConsignmentItem table
 * with CIID as the key. The first block sets length caps on string properties, and only
 * DescriptionOfGoods and HSCode are also marked required. The second block pins every listed
 * property to a column of the same name, including the numeric and identifier properties that have
 * no other rules. Because of these explicit names, renaming a property in the entity leaves its
 * column unchanged.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclConsignmentItemMap : EntityTypeConfiguration<DeclConsignmentItem>
    {
        public DeclConsignmentItemMap()
        {
            // Primary Key
            this.HasKey(t => t.CIID);

            // Most string properties below carry only HasMaxLength, so they remain nullable and
            // are checked only for length when saved.
            this.Property(t => t.DeclarationType)
                .HasMaxLength(5);

            this.Property(t => t.CountryOfDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryOfDestination)
                .HasMaxLength(2);

            this.Property(t => t.RefNoUCR)
                .HasMaxLength(35);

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

            // DescriptionOfGoods is one of the two required strings; saving an item with a null
            // description fails validation.
            this.Property(t => t.DescriptionOfGoods)
                .IsRequired()
                .HasMaxLength(512);

            this.Property(t => t.CusCode)
                .HasMaxLength(9);

            // HSCode is required and capped at 6 characters, so a 7-character code is rejected by
            // EF validation before reaching the database.
            this.Property(t => t.HSCode)
                .IsRequired()
                .HasMaxLength(6);

            this.Property(t => t.CNCode)
                .HasMaxLength(2);

            this.Property(t => t.NatCode1)
                .HasMaxLength(2);

            this.Property(t => t.NatCode2)
                .HasMaxLength(2);

            this.Property(t => t.MsrUnit)
                .HasMaxLength(4);

            // MethodOfPayment is limited to a single character.
            this.Property(t => t.MethodOfPayment)
                .HasMaxLength(1);

            this.ToTable("DeclConsignmentItem");
            // CIID is the key, and DHCID and DID are mapped as plain columns; this class declares
            // no relationships for them.
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.DHCID).HasColumnName("DHCID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.GoodsItemNo).HasColumnName("GoodsItemNo");
            this.Property(t => t.DeclGoodsItemNo).HasColumnName("DeclGoodsItemNo");
            this.Property(t => t.DeclarationType).HasColumnName("DeclarationType");
            this.Property(t => t.CountryOfDispatch).HasColumnName("CountryOfDispatch");
            this.Property(t => t.CountryOfDestination).HasColumnName("CountryOfDestination");
            this.Property(t => t.RefNoUCR).HasColumnName("RefNoUCR");
            // ItemPriceEUR, like ExcGoodsQuantity, GrossMass, NetMass and SupplementaryUnits
            // further down, gets only a column name. Their nullability and store types come from
            // EF conventions for their CLR types.
            this.Property(t => t.ItemPriceEUR).HasColumnName("ItemPriceEUR");
            this.Property(t => t.ConsigneeID).HasColumnName("ConsigneeID");
            this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
            this.Property(t => t.ConsigneeStreet).HasColumnName("ConsigneeStreet");
            this.Property(t => t.ConsigneePostCode).HasColumnName("ConsigneePostCode");
            this.Property(t => t.ConsigneeCity).HasColumnName("ConsigneeCity");
            this.Property(t => t.ConsigneeCountry).HasColumnName("ConsigneeCountry");
            this.Property(t => t.DescriptionOfGoods).HasColumnName("DescriptionOfGoods");
            this.Property(t => t.CusCode).HasColumnName("CusCode");
            this.Property(t => t.HSCode).HasColumnName("HSCode");
            this.Property(t => t.CNCode).HasColumnName("CNCode");
            this.Property(t => t.NatCode1).HasColumnName("NatCode1");
            this.Property(t => t.NatCode2).HasColumnName("NatCode2");
            this.Property(t => t.ExcGoodsQuantity).HasColumnName("ExcGoodsQuantity");
            this.Property(t => t.MsrUnit).HasColumnName("MsrUnit");
            this.Property(t => t.MethodOfPayment).HasColumnName("MethodOfPayment");
            this.Property(t => t.GrossMass).HasColumnName("GrossMass");
            this.Property(t => t.NetMass).HasColumnName("NetMass");
            this.Property(t => t.SupplementaryUnits).HasColumnName("SupplementaryUnits");
        }
    }
}
