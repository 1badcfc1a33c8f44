/*
 * Entity Framework code-first configuration for the DeclGoodsItem entity, which maps to the
 * DeclGoodsItem table with DGIID as its key. It sets length caps and required flags for the text
 * properties, grouped as item data, waste data, goods description and codes, and then four party
 * blocks: consignor, consignee, secondary consignor and secondary consignee. Every property is
 * then given a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    /// <summary>
    /// The class holds only configuration and no state of its own; all its work happens in the
    /// constructor.
    /// </summary>
    public class DeclGoodsItemMap : EntityTypeConfiguration<DeclGoodsItem>
    {
        /// <summary>
        /// IsRequired makes a text column non-nullable, so saving a goods item with any of these
        /// properties null is rejected. HasMaxLength fixes the column width.
        /// </summary>
        public DeclGoodsItemMap()
        {
            // Primary Key
            this.HasKey(t => t.DGIID);

            // Properties
            this.Property(t => t.DeclType)
                .HasMaxLength(9);

            // Both country codes are optional but limited to two characters.
            this.Property(t => t.CountryDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryDest)
                .HasMaxLength(2);

            this.Property(t => t.RegNoWaste)
                .HasMaxLength(20);

            this.Property(t => t.WasteMat)
                .HasMaxLength(3);

            this.Property(t => t.WasteProcForm)
                .HasMaxLength(3);

            // GoodsDesc is the only required field outside the party blocks, with a width of up to
            // 280 characters.
            this.Property(t => t.GoodsDesc)
                .IsRequired()
                .HasMaxLength(280);

            // CmmdCode allows up to eight characters and UNDG up to four. Neither is required.
            this.Property(t => t.CmmdCode)
                .HasMaxLength(8);

            this.Property(t => t.UNDG)
                .HasMaxLength(4);

            this.Property(t => t.CommRefNo)
                .HasMaxLength(70);

            // TCP is a single-character optional field.
            this.Property(t => t.TCP)
                .HasMaxLength(1);

            // Each party has the same layout: name, street and city of 35 characters, a
            // 9-character post code and a 2-character country, all required.
            this.Property(t => t.ConsignorName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorStreet)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorPostCode)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.ConsignorCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorCountry)
                .IsRequired()
                .HasMaxLength(2);

            // ConsignorTIN is optional, while ConsigneeTIN below is required, so a goods item with
            // no consignee TIN cannot be saved even if the consignor has none.
            this.Property(t => t.ConsignorTIN)
                .HasMaxLength(17);

            this.Property(t => t.ConsigneeName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeStreet)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneePostCode)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.ConsigneeCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeCountry)
                .IsRequired()
                .HasMaxLength(2);

            // This is required, unlike ConsignorTIN.
            this.Property(t => t.ConsigneeTIN)
                .IsRequired()
                .HasMaxLength(17);

            // The secondary consignor block uses the same lengths and required flags as the main
            // consignor, including an optional TIN.
            this.Property(t => t.ConsignorSecName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorSecStreet)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorSecPostCode)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.ConsignorSecCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsignorSecCountry)
                .IsRequired()
                .HasMaxLength(2);

            // As with the main consignor, the secondary consignor's TIN is the only optional field
            // in its block.
            this.Property(t => t.ConsignorSecTIN)
                .HasMaxLength(17);

            // The secondary consignee block matches the main consignee, so its TIN is required
            // too.
            this.Property(t => t.ConsigneeSecName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeSecStreet)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeSecPostCode)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.ConsigneeSecCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeSecCountry)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.ConsigneeSecTIN)
                .IsRequired()
                .HasMaxLength(17);

            // Only Currency is capped at three characters. PriceCurrency gets no length setting
            // here.
            this.Property(t => t.Currency)
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("DeclGoodsItem");
            // DGIID is both the key and its own column. DID is mapped as a plain column, and no
            // relationship is configured in this class.
            this.Property(t => t.DGIID).HasColumnName("DGIID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.ItemNo).HasColumnName("ItemNo");
            this.Property(t => t.DeclType).HasColumnName("DeclType");
            this.Property(t => t.CountryDispatch).HasColumnName("CountryDispatch");
            this.Property(t => t.CountryDest).HasColumnName("CountryDest");
            this.Property(t => t.RegNoWaste).HasColumnName("RegNoWaste");
            this.Property(t => t.WasteMat).HasColumnName("WasteMat");
            this.Property(t => t.WasteProcForm).HasColumnName("WasteProcForm");
            // ExciseGoodsQtty, ItemPrice, GrossMass, NetMass and the later money fields get no
            // length or required settings, so their column types follow the property types.
            this.Property(t => t.ExciseGoodsQtty).HasColumnName("ExciseGoodsQtty");
            this.Property(t => t.ItemPrice).HasColumnName("ItemPrice");
            this.Property(t => t.GoodsDesc).HasColumnName("GoodsDesc");
            this.Property(t => t.CmmdCode).HasColumnName("CmmdCode");
            this.Property(t => t.GrossMass).HasColumnName("GrossMass");
            this.Property(t => t.NetMass).HasColumnName("NetMass");
            this.Property(t => t.UNDG).HasColumnName("UNDG");
            this.Property(t => t.CommRefNo).HasColumnName("CommRefNo");
            this.Property(t => t.TCP).HasColumnName("TCP");
            this.Property(t => t.ConsignorName).HasColumnName("ConsignorName");
            this.Property(t => t.ConsignorStreet).HasColumnName("ConsignorStreet");
            this.Property(t => t.ConsignorPostCode).HasColumnName("ConsignorPostCode");
            this.Property(t => t.ConsignorCity).HasColumnName("ConsignorCity");
            this.Property(t => t.ConsignorCountry).HasColumnName("ConsignorCountry");
            this.Property(t => t.ConsignorTIN).HasColumnName("ConsignorTIN");
            this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
            this.Property(t => t.ConsigneeStreet).HasColumnName("ConsigneeStreet");
            this.Property(t => t.ConsigneePostCode).HasColumnName("ConsigneePostCode");
            this.Property(t => t.ConsigneeCity).HasColumnName("ConsigneeCity");
            this.Property(t => t.ConsigneeCountry).HasColumnName("ConsigneeCountry");
            this.Property(t => t.ConsigneeTIN).HasColumnName("ConsigneeTIN");
            this.Property(t => t.ConsignorSecName).HasColumnName("ConsignorSecName");
            this.Property(t => t.ConsignorSecStreet).HasColumnName("ConsignorSecStreet");
            this.Property(t => t.ConsignorSecPostCode).HasColumnName("ConsignorSecPostCode");
            this.Property(t => t.ConsignorSecCity).HasColumnName("ConsignorSecCity");
            this.Property(t => t.ConsignorSecCountry).HasColumnName("ConsignorSecCountry");
            this.Property(t => t.ConsignorSecTIN).HasColumnName("ConsignorSecTIN");
            this.Property(t => t.ConsigneeSecName).HasColumnName("ConsigneeSecName");
            this.Property(t => t.ConsigneeSecStreet).HasColumnName("ConsigneeSecStreet");
            this.Property(t => t.ConsigneeSecPostCode).HasColumnName("ConsigneeSecPostCode");
            this.Property(t => t.ConsigneeSecCity).HasColumnName("ConsigneeSecCity");
            this.Property(t => t.ConsigneeSecCountry).HasColumnName("ConsigneeSecCountry");
            this.Property(t => t.ConsigneeSecTIN).HasColumnName("ConsigneeSecTIN");
            // PriceCurrency and Currency map to separate columns, and only Currency has a length
            // cap.
            this.Property(t => t.PriceCurrency).HasColumnName("PriceCurrency");
            this.Property(t => t.Currency).HasColumnName("Currency");
            this.Property(t => t.DutyFee).HasColumnName("DutyFee");
            this.Property(t => t.VAT).HasColumnName("VAT");
            this.Property(t => t.ExchangeRate).HasColumnName("ExchangeRate");
            // Excise is the last mapped property. Any DeclGoodsItem property not listed here is
            // mapped by Entity Framework convention.
            this.Property(t => t.Excise).HasColumnName("Excise");


        }
    }
}
