/*
 * Tells Entity Framework how the DeclarationView entity lies over the Declaration table: DID is
 * the key, many string properties get a maximum length and, where marked, a required rule, and
 * every listed property is tied to a column. The constructor works in two passes, first the rules
 * and then the column names. Each call adds to the same property's configuration rather than
 * replacing it, so a rule set in the first pass survives the column mapping in the second. Apart
 * from the holder block, every column name equals its property name. Properties given no rule,
 * such as CrtDT, StatusID or TotalItems, receive only a column name, so whether they accept null
 * follows from their declared types.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    /// <summary>
    /// Like DAContainerMap, this configuration takes effect only when an instance is added to a
    /// DbModelBuilder's configurations; constructing it alone changes nothing.
    /// </summary>
    public class DeclarationViewMap : EntityTypeConfiguration<DeclarationView>
    {
        /// <summary>
        /// Each Property call picks its property by lambda, so renaming a property on the entity
        /// breaks compilation here instead of silently dropping its rule.
        /// </summary>
        public DeclarationViewMap()
        {
            // Primary Key
            this.HasKey(t => t.DID);

            // Properties
            this.Property(t => t.OUID)
                .IsRequired()
                .HasMaxLength(3);

            // With EF's default validation on SaveChanges, both rules are checked before the row
            // is written: a null EmpID, or one of 14 characters, raises a
            // DbEntityValidationException, while 13 characters pass.
            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // LRN is required and may hold up to 22 characters, so it must be set on every save,
            // unlike MRN below.
            this.Property(t => t.LRN)
                .IsRequired()
                .HasMaxLength(22);

            // MRN has no required rule, so a declaration can be stored with a null MRN; when it is
            // set, it is limited to 18 characters.
            this.Property(t => t.MRN)
                .HasMaxLength(18);

            // DeclPlace is required and allows 35 characters, the same width used for the names,
            // streets and cities further down.
            this.Property(t => t.DeclPlace)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.DeclType)
                .IsRequired()
                .HasMaxLength(9);

            // SimplProcID is optional and capped at 21 characters; SimplProcDept, mapped later,
            // receives no rule in this map.
            this.Property(t => t.SimplProcID)
                .HasMaxLength(21);

            // RepType, like SpecCircum, TranspChargPay and GuaranteeType, allows at most one
            // character; because it is required, it must also be non-null.
            this.Property(t => t.RepType)
                .IsRequired()
                .HasMaxLength(1);

            this.Property(t => t.BindInternDesc)
                .HasMaxLength(70);

            // The language code is required and at most 2 characters, the same width given to
            // every country field in this map.
            this.Property(t => t.NCTSDocLangCode)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.ComRefNo)
                .HasMaxLength(70);

            // Both country fields are optional; a value longer than 2 characters, such as a
            // three-letter code, fails validation.
            this.Property(t => t.CountryDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryDest)
                .HasMaxLength(2);

            // The identity fields for the means of transport allow 50 characters, while their
            // nationality fields allow 2.
            this.Property(t => t.IdentMeanDept)
                .HasMaxLength(50);

            this.Property(t => t.NatMeanDept)
                .HasMaxLength(2);

            this.Property(t => t.IdentMeanBorder)
                .HasMaxLength(50);

            this.Property(t => t.NatMeanBorder)
                .HasMaxLength(2);

            this.Property(t => t.ConvRefNo)
                .HasMaxLength(35);

            // Place fields alternate between two widths: LoadingPlace, AgreedLocCode, AuthLocation
            // and CustomsSubplace allow 17 characters, while UnloadingPlace and AgreedLocation
            // allow 35.
            this.Property(t => t.LoadingPlace)
                .HasMaxLength(17);

            this.Property(t => t.UnloadingPlace)
                .HasMaxLength(35);

            this.Property(t => t.AgreedLocCode)
                .HasMaxLength(17);

            this.Property(t => t.AgreedLocation)
                .HasMaxLength(35);

            this.Property(t => t.AuthLocation)
                .HasMaxLength(17);

            this.Property(t => t.CustomsSubplace)
                .HasMaxLength(17);

            this.Property(t => t.SpecCircum)
                .HasMaxLength(1);

            this.Property(t => t.TranspChargPay)
                .HasMaxLength(1);

            // The holder's properties keep the older Principal column names of the table.
            // The Principal block requires name, street, post code, city, country and TIN.
            // PrincipalTHID is the only optional member of that block.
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

            this.Property(t => t.HolderCountry)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.HolderID)
                .IsRequired()
                .HasMaxLength(17);

            // With no IsRequired, HolderTHID stays nullable; its 17-character limit matches
            // HolderID.
            this.Property(t => t.HolderTHID)
                .HasMaxLength(17);

            // None of the representative fields is required, so a declaration can be saved with
            // the whole block empty; name, capacity, street and city allow 35 characters, the post
            // code 9 and the country 2.
            this.Property(t => t.RepNamePerson)
                .HasMaxLength(35);

            this.Property(t => t.RepCapacity)
                .HasMaxLength(35);

            this.Property(t => t.RepName)
                .HasMaxLength(35);

            this.Property(t => t.RepStreet)
                .HasMaxLength(35);

            this.Property(t => t.RepPostCode)
                .HasMaxLength(9);

            this.Property(t => t.RepCity)
                .HasMaxLength(35);

            this.Property(t => t.RepCountry)
                .HasMaxLength(2);

            // The consignor, consignee, their Sec counterparts and the carrier repeat the holder's
            // address widths: 35 for name, street and city, 9 for post code, 2 for country and 17
            // for the TIN.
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

            // ConsignorTIN is optional, whereas ConsigneeTIN below is required.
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

            this.Property(t => t.ConsigneeTIN)
                .IsRequired()
                .HasMaxLength(17);

            // The Sec consignor block is required except for its country and TIN, so a null
            // ConsignorSecCountry passes validation while a null ConsignorSecName does not.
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
                .HasMaxLength(2);

            this.Property(t => t.ConsignorSecTIN)
                .HasMaxLength(17);

            // Every field of the Sec consignee block is required, including country and TIN.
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

            // The carrier block is required apart from CarrierTIN, the same pattern as the main
            // consignor.
            this.Property(t => t.CarrierName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.CarrierStreet)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.CarrierPostCode)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.CarrierCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.CarrierCountry)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.CarrierTIN)
                .HasMaxLength(17);

            this.Property(t => t.AuthConsigneeTIN)
                .IsRequired()
                .HasMaxLength(17);

            // CODept and CODest are both required and 8 characters wide, so a nine-character value
            // fails validation.
            this.Property(t => t.CODept)
                .IsRequired()
                .HasMaxLength(8);

            this.Property(t => t.CODest)
                .IsRequired()
                .HasMaxLength(8);

            // GuaranteeType is required and one character wide, so either a null or a
            // two-character value fails validation.
            this.Property(t => t.GuaranteeType)
                .IsRequired()
                .HasMaxLength(1);

            // The free-text fields have the widest limits, 200 for Descr, 24 for PositionMark and
            // 500 for Remark, and all three are optional.
            this.Property(t => t.Descr)
                .HasMaxLength(200);

            this.Property(t => t.PositionMark)
                .HasMaxLength(24);

            this.Property(t => t.Remark)
                .HasMaxLength(500);

            // Table & Column Mappings
            this.ToTable("Declaration");
            // The entity class is DeclarationView, but it reads and writes the Declaration table
            // named just above; most calls in this pass repeat the name EF would choose by
            // convention and only make the mapping explicit.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.OUID).HasColumnName("OUID");
            // CrtDT, UpdDT, FallBack, StatusID and the other properties absent from the rules
            // above are mapped by name only.
            this.Property(t => t.CrtDT).HasColumnName("CrtDT");
            this.Property(t => t.UpdDT).HasColumnName("UpdDT");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.LRN).HasColumnName("LRN");
            this.Property(t => t.FallBack).HasColumnName("FallBack");
            this.Property(t => t.MRN).HasColumnName("MRN");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.IssueDT).HasColumnName("IssueDT");
            this.Property(t => t.DeclDate).HasColumnName("DeclDate");
            this.Property(t => t.DeclPlace).HasColumnName("DeclPlace");
            this.Property(t => t.DeclType).HasColumnName("DeclType");
            this.Property(t => t.SimplProcDept).HasColumnName("SimplProcDept");
            this.Property(t => t.SimplProcID).HasColumnName("SimplProcID");
            this.Property(t => t.RepType).HasColumnName("RepType");
            this.Property(t => t.Security).HasColumnName("Security");
            this.Property(t => t.BindIntern).HasColumnName("BindIntern");
            this.Property(t => t.BindInternDesc).HasColumnName("BindInternDesc");
            this.Property(t => t.NCTSDocLangCode).HasColumnName("NCTSDocLangCode");
            this.Property(t => t.TotalItems).HasColumnName("TotalItems");
            this.Property(t => t.TotalPack).HasColumnName("TotalPack");
            this.Property(t => t.ComRefNo).HasColumnName("ComRefNo");
            this.Property(t => t.CountryDispatch).HasColumnName("CountryDispatch");
            this.Property(t => t.CountryDest).HasColumnName("CountryDest");
            this.Property(t => t.IdentMeanDept).HasColumnName("IdentMeanDept");
            this.Property(t => t.NatMeanDept).HasColumnName("NatMeanDept");
            this.Property(t => t.IdentMeanBorder).HasColumnName("IdentMeanBorder");
            this.Property(t => t.NatMeanBorder).HasColumnName("NatMeanBorder");
            this.Property(t => t.TranspModeInland).HasColumnName("TranspModeInland");
            this.Property(t => t.TranspModeBorder).HasColumnName("TranspModeBorder");
            this.Property(t => t.TranspTypeBorder).HasColumnName("TranspTypeBorder");
            this.Property(t => t.ConvRefNo).HasColumnName("ConvRefNo");
            this.Property(t => t.LoadingPlace).HasColumnName("LoadingPlace");
            this.Property(t => t.UnloadingPlace).HasColumnName("UnloadingPlace");
            this.Property(t => t.AgreedLocCode).HasColumnName("AgreedLocCode");
            this.Property(t => t.AgreedLocation).HasColumnName("AgreedLocation");
            this.Property(t => t.AuthLocation).HasColumnName("AuthLocation");
            this.Property(t => t.CustomsSubplace).HasColumnName("CustomsSubplace");
            this.Property(t => t.TotalGrossMass).HasColumnName("TotalGrossMass");
            this.Property(t => t.EstCustDebt).HasColumnName("EstCustDebt");
            this.Property(t => t.SpecCircum).HasColumnName("SpecCircum");
            this.Property(t => t.TranspChargPay).HasColumnName("TranspChargPay");
            // These seven calls are the only renames in the map. Changing or removing one makes EF
            // expect a column named after the property, and queries fail if the table has no such
            // column.
            this.Property(t => t.HolderName).HasColumnName("PrincipalName");
            this.Property(t => t.HolderStreet).HasColumnName("PrincipalStreet");
            this.Property(t => t.HolderPostCode).HasColumnName("PrincipalPostCode");
            this.Property(t => t.HolderCity).HasColumnName("PrincipalCity");
            this.Property(t => t.HolderCountry).HasColumnName("PrincipalCountry");
            // HolderID is stored in the PrincipalTIN column, so any direct query on the table for
            // the holder's identifier must use PrincipalTIN.
            this.Property(t => t.HolderID).HasColumnName("PrincipalTIN");
            this.Property(t => t.HolderTHID).HasColumnName("PrincipalTHID");
            this.Property(t => t.RepNamePerson).HasColumnName("RepNamePerson");
            this.Property(t => t.RepCapacity).HasColumnName("RepCapacity");
            this.Property(t => t.RepName).HasColumnName("RepName");
            this.Property(t => t.RepStreet).HasColumnName("RepStreet");
            this.Property(t => t.RepPostCode).HasColumnName("RepPostCode");
            this.Property(t => t.RepCity).HasColumnName("RepCity");
            this.Property(t => t.RepCountry).HasColumnName("RepCountry");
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
            this.Property(t => t.CarrierName).HasColumnName("CarrierName");
            this.Property(t => t.CarrierStreet).HasColumnName("CarrierStreet");
            this.Property(t => t.CarrierPostCode).HasColumnName("CarrierPostCode");
            this.Property(t => t.CarrierCity).HasColumnName("CarrierCity");
            this.Property(t => t.CarrierCountry).HasColumnName("CarrierCountry");
            this.Property(t => t.CarrierTIN).HasColumnName("CarrierTIN");
            // AuthConsigneeTIN has its own column, separate from ConsigneeTIN, so the two values
            // are stored and validated independently.
            this.Property(t => t.AuthConsigneeTIN).HasColumnName("AuthConsigneeTIN");
            this.Property(t => t.CODept).HasColumnName("CODept");
            this.Property(t => t.CODest).HasColumnName("CODest");
            this.Property(t => t.GuaranteeType).HasColumnName("GuaranteeType");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.PositionMark).HasColumnName("PositionMark");
            // A property added to DeclarationView without a line here is still mapped by
            // convention to a column of its own name.
            this.Property(t => t.Remark).HasColumnName("Remark");
        }
    }
}
