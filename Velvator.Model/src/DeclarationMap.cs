/*
 * Tells Entity Framework how the Declaration entity maps onto the Declaration table: which
 * property is the key, which string columns are required, how long each may be, and what each
 * column is called. The constructor only records settings. They take effect when the model builder
 * reads them while building the model, and EF builds that model once per context type and caches
 * it. The limits work in two ways: as column facets when the schema is generated, and as checks
 * that EF validation runs on SaveChanges. The constructor configures many properties twice, and EF
 * merges both calls into one setting for each property.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    /// <summary>
    /// Deriving from EntityTypeConfiguration&lt;Declaration&gt; makes every lambda below strongly
    /// typed. If a Declaration property is renamed or removed, the build breaks here instead of the
    /// mapping failing at run time.
    /// </summary>
    public class DeclarationMap : EntityTypeConfiguration<Declaration>
    {
        /// <summary>
        /// All mapping happens in this constructor. The calls only describe the model and send
        /// nothing to the database. Their order within the constructor does not matter, because
        /// repeated Property calls for one member act on the same underlying property
        /// configuration.
        /// </summary>
        public DeclarationMap()
        {
            // Primary Key
            this.HasKey(t => t.DID);

            // Properties
            this.Property(t => t.OUID)
                .IsRequired()
                .HasMaxLength(3);

            // EmpID is required and capped at 13 characters. A null value fails validation on
            // SaveChanges, and so does a 14-character value, before any SQL is sent.
            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // StatusID is required and limited to three characters, the same limit as OUID above.
            // An entity created without either value cannot be saved.
            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            // LRN is required and may have up to 22 characters. LRNNo, mapped further down, is a
            // separate column with no length rule here, so nothing in this map keeps the two
            // values consistent.
            this.Property(t => t.LRN)
                .IsRequired()
                .HasMaxLength(22);

            // MRN has no IsRequired call, so it maps to a nullable column of at most 18
            // characters. It may stay null when saved and be filled in later.
            this.Property(t => t.MRN)
                .HasMaxLength(18);

            // AmendmentReason and CancelReason, the next one down, both allow 350 characters.
            // Their related AmendmentDT, AmendmentType, CancelDT and CanceledByCustoms properties
            // get only column names and no facets.
            this.Property(t => t.AmendmentReason)
                .HasMaxLength(350);

            this.Property(t => t.CancelReason)
                .HasMaxLength(350);

            // DeclPlace is required with a 35-character cap. A 36-character place name is rejected
            // on save rather than cut short.
            this.Property(t => t.DeclPlace)
                .IsRequired()
                .HasMaxLength(35);

            // DeclarationType is required with up to five characters. The three required
            // single-character fields that follow (AdditionalDeclarationType, RepType and
            // GuaranteeType) accept exactly one character, so a two-character value or null fails
            // validation.
            this.Property(t => t.DeclarationType)
                .IsRequired()
                .HasMaxLength(5);

            this.Property(t => t.AdditionalDeclarationType)
                .IsRequired()
                .HasMaxLength(1);

            // TIRCarnetNumber is optional with a limit of 12 characters. TIRValidityDate is
            // configured only by column name, so its nullability depends on its CLR type.
            this.Property(t => t.TIRCarnetNumber)
                .HasMaxLength(12);

            this.Property(t => t.SimplProcID)
                .HasMaxLength(21);

            // RepType is required and one character long, while the representative's other string
            // columns below (RepID, RepContactName, RepContactPhone, RepContactEmail) are all
            // optional.
            this.Property(t => t.RepType)
                .IsRequired()
                .HasMaxLength(1);

            this.Property(t => t.SpecificCircumstanceIndicator)
                .HasMaxLength(3);

            this.Property(t => t.BindInternDesc)
                .HasMaxLength(70);

            // NCTSDocLangCode is required and limited to two characters, the same width used for
            // the country columns throughout this map.
            this.Property(t => t.NCTSDocLangCode)
                .IsRequired()
                .HasMaxLength(2);

            // CODeparture and CODestination are both required and eight characters wide.
            // LocationCO further down uses the same eight-character width but is optional.
            this.Property(t => t.CODeparture)
                .IsRequired()
                .HasMaxLength(8);

            this.Property(t => t.CODestination)
                .IsRequired()
                .HasMaxLength(8);

            // Among the holder's string fields, only HolderCity and HolderCountry are marked
            // required. A holder with just a city and a two-character country passes validation
            // even when HolderID and HolderName are null.
            this.Property(t => t.HolderID)
                .HasMaxLength(17);

            this.Property(t => t.HolderTIRID)
                .HasMaxLength(17);

            this.Property(t => t.HolderName)
                .HasMaxLength(70);

            this.Property(t => t.HolderStreetAndNumber)
                .HasMaxLength(70);

            this.Property(t => t.HolderPostcode)
                .HasMaxLength(17);

            this.Property(t => t.HolderCity)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.HolderCountry)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.HolderContactName)
                .HasMaxLength(70);

            this.Property(t => t.HolderContactPhone)
                .HasMaxLength(35);

            // Each e-mail column configured here (holder, representative, carrier, consignor and
            // location contact) is capped at 256 characters. Consignee has no e-mail property
            // mapped.
            this.Property(t => t.HolderEmail)
                .HasMaxLength(256);

            this.Property(t => t.RepID)
                .HasMaxLength(17);

            this.Property(t => t.RepContactName)
                .HasMaxLength(70);

            this.Property(t => t.RepContactPhone)
                .HasMaxLength(35);

            this.Property(t => t.RepContactEmail)
                .HasMaxLength(256);

            // CountryDispatch and CountryDestination accept at most two characters and may be
            // null, unlike HolderCountry, which is required.
            this.Property(t => t.CountryDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryDestination)
                .HasMaxLength(2);

            this.Property(t => t.RefNoUCR)
                .HasMaxLength(35);

            this.Property(t => t.CarrierID)
                .HasMaxLength(17);

            this.Property(t => t.CarrierContactName)
                .HasMaxLength(70);

            this.Property(t => t.CarrierContactPhone)
                .HasMaxLength(35);

            this.Property(t => t.CarrierContactEmail)
                .HasMaxLength(256);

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

            // The consignor and consignee blocks mirror each other. ID is 17, name, street and
            // city are 35, postcode is 9, and country is 2. None of these fields is required.
            this.Property(t => t.ConsignorID)
                .HasMaxLength(17);

            // ConsignorName allows 35 characters, half of the 70 allowed for HolderName. A
            // 50-character name that saves as a holder name fails validation if it is copied into
            // this field or into ConsigneeName.
            this.Property(t => t.ConsignorName)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorStreet)
                .HasMaxLength(35);

            // Consignor and consignee postcodes stop at 9 characters, while HolderPostcode and
            // LocationPostCode allow 17. A 12-character postcode fits only the latter two.
            this.Property(t => t.ConsignorPostCode)
                .HasMaxLength(9);

            this.Property(t => t.ConsignorCity)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorCountry)
                .HasMaxLength(2);

            this.Property(t => t.ConsignorContactName)
                .HasMaxLength(70);

            this.Property(t => t.ConsignorContactPhone)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorContactEmail)
                .HasMaxLength(256);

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

            this.Property(t => t.AuthConsigneeTIN)
                .HasMaxLength(17);

            // GuaranteeType is the last required column in this block. Everything below it is
            // optional as far as this configuration goes.
            this.Property(t => t.GuaranteeType)
                .IsRequired()
                .HasMaxLength(1);

            this.Property(t => t.ControlResultCodeDep)
                .HasMaxLength(2);

            // Descr allows 200 characters and Remark allows 500, the widest limit in this map.
            // These limits matter when free text comes from users.
            this.Property(t => t.Descr)
                .HasMaxLength(200);

            this.Property(t => t.PositionMark)
                .HasMaxLength(24);

            this.Property(t => t.Remark)
                .HasMaxLength(500);

            // LocationType and LocationID each hold a single character. A longer identifier cannot
            // be stored in LocationID.
            this.Property(t => t.LocationType)
                .HasMaxLength(1);

            this.Property(t => t.LocationID)
                .HasMaxLength(1);

            this.Property(t => t.LocationAuthNo)
                .HasMaxLength(35);

            this.Property(t => t.LocationAdditID)
                .HasMaxLength(4);

            this.Property(t => t.LocationUNCode)
                .HasMaxLength(17);

            this.Property(t => t.LocationCO)
                .HasMaxLength(8);

            // LocationLat and LocationLong are strings of up to 17 characters, so coordinates are
            // stored as text. Values with more digits must be shortened before save or they fail
            // validation.
            this.Property(t => t.LocationLat)
                .HasMaxLength(17);

            this.Property(t => t.LocationLong)
                .HasMaxLength(17);

            this.Property(t => t.LocationEconOp)
                .HasMaxLength(17);

            this.Property(t => t.LocationAddress)
                .HasMaxLength(70);

            this.Property(t => t.LocationPostCode)
                .HasMaxLength(17);

            this.Property(t => t.LocationCity)
                .HasMaxLength(35);

            this.Property(t => t.LocationCountry)
                .HasMaxLength(2);

            this.Property(t => t.LocationPCHouseNo)
                .HasMaxLength(17);

            this.Property(t => t.LocationPCPostCode)
                .HasMaxLength(17);

            this.Property(t => t.LocationPCCountry)
                .HasMaxLength(2);

            this.Property(t => t.LocationContactName)
                .HasMaxLength(70);

            this.Property(t => t.LocationContactPhone)
                .HasMaxLength(35);

            this.Property(t => t.LocationContactEmail)
                .HasMaxLength(256);

            // The loading and unloading groups each pair a 17-character UNLoCode with a
            // two-character country and a 35-character location name. These are separate columns
            // from LoadingPlace and UnloadingPlace above.
            this.Property(t => t.LoadingUNLoCode)
                .HasMaxLength(17);

            this.Property(t => t.LoadingCountry)
                .HasMaxLength(2);

            this.Property(t => t.LoadingLocation)
                .HasMaxLength(35);

            this.Property(t => t.UnloadingUNLoCode)
                .HasMaxLength(17);

            this.Property(t => t.UnloadingCountry)
                .HasMaxLength(2);

            this.Property(t => t.UnloadingLocation)
                .HasMaxLength(35);

            // MethodOfPayment is optional and one character long. ScenarioID, mapped below, gets
            // no facets here.
            this.Property(t => t.MethodOfPayment)
                .HasMaxLength(1);

            this.Property(t => t.RepTIN)
                .HasMaxLength(17);

            this.Property(t => t.RefDocNo)
                .HasMaxLength(24);

            this.Property(t => t.BindInternWaverID)
                .HasMaxLength(20);

            // TransporterTIN and InvoicingPartyTIN allow 20 characters, while RepTIN and
            // AuthConsigneeTIN allow 17. An 18-character TIN fits only the first two.
            this.Property(t => t.TransporterTIN)
                .HasMaxLength(20);

            this.Property(t => t.TransporterName)
                .HasMaxLength(60);

            this.Property(t => t.InvoicingPartyTIN)
                .HasMaxLength(20);

            this.Property(t => t.InvoicingPartyName)
                .HasMaxLength(60);

            // Table & Column Mappings
            this.ToTable("Declaration");
            // ToTable fixes the table name as Declaration, overriding EF's default pluralising
            // convention. Each HasColumnName call below repeats the property's own name, which
            // keeps the column name fixed even if a property is renamed and only its lambda is
            // updated.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.OUID).HasColumnName("OUID");
            // CrtDT, UpdDT and the other date properties get no facets, so their column type and
            // nullability come from EF conventions for their CLR types. Nothing in this map sets
            // them automatically.
            this.Property(t => t.CrtDT).HasColumnName("CrtDT");
            this.Property(t => t.UpdDT).HasColumnName("UpdDT");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.StatusDT).HasColumnName("StatusDT");
            this.Property(t => t.LRN).HasColumnName("LRN");
            // LRNNo is mapped only by name. Any value or numbering it carries is set by the code
            // that fills the entity, not by this configuration.
            this.Property(t => t.LRNNo).HasColumnName("LRNNo");
            this.Property(t => t.FallBack).HasColumnName("FallBack");
            this.Property(t => t.MRN).HasColumnName("MRN");
            this.Property(t => t.ReleaseDT).HasColumnName("ReleaseDT");
            this.Property(t => t.IssueDT).HasColumnName("IssueDT");
            this.Property(t => t.DeclDate).HasColumnName("DeclDate");
            this.Property(t => t.AcceptDT).HasColumnName("AcceptDT");
            this.Property(t => t.AmendmentDT).HasColumnName("AmendmentDT");
            this.Property(t => t.AmendmentReason).HasColumnName("AmendmentReason");
            this.Property(t => t.AmendmentType).HasColumnName("AmendmentType");
            this.Property(t => t.CancelDT).HasColumnName("CancelDT");
            this.Property(t => t.CancelReason).HasColumnName("CancelReason");
            this.Property(t => t.CanceledByCustoms).HasColumnName("CanceledByCustoms");
            this.Property(t => t.ControlDT).HasColumnName("ControlDT");
            this.Property(t => t.ReleaseRequested).HasColumnName("ReleaseRequested");
            this.Property(t => t.ReleaseRequestDate).HasColumnName("ReleaseRequestDate");
            this.Property(t => t.DeclPlace).HasColumnName("DeclPlace");
            this.Property(t => t.DeclarationType).HasColumnName("DeclarationType");
            this.Property(t => t.AdditionalDeclarationType).HasColumnName("AdditionalDeclarationType");
            this.Property(t => t.TIRCarnetNumber).HasColumnName("TIRCarnetNumber");
            this.Property(t => t.TIRValidityDate).HasColumnName("TIRValidityDate");
            this.Property(t => t.SimplProcDept).HasColumnName("SimplProcDept");
            this.Property(t => t.SimplProcID).HasColumnName("SimplProcID");
            this.Property(t => t.RepType).HasColumnName("RepType");
            // Security, ReducedDatasetIndicator and BindingItinerary are configured only by column
            // name, so their property types alone decide whether the columns accept null.
            this.Property(t => t.Security).HasColumnName("Security");
            this.Property(t => t.ReducedDatasetIndicator).HasColumnName("ReducedDatasetIndicator");
            this.Property(t => t.SpecificCircumstanceIndicator).HasColumnName("SpecificCircumstanceIndicator");
            this.Property(t => t.BindingItinerary).HasColumnName("BindingItinerary");
            this.Property(t => t.BindInternDesc).HasColumnName("BindInternDesc");
            this.Property(t => t.LimitDate).HasColumnName("LimitDate");
            this.Property(t => t.NCTSDocLangCode).HasColumnName("NCTSDocLangCode");
            // TotalValueOfGoods gets no precision setting. If it is a decimal, EF's default column
            // precision applies, and any fractional digits beyond that scale are lost when the
            // value is stored.
            this.Property(t => t.TotalValueOfGoods).HasColumnName("TotalValueOfGoods");
            this.Property(t => t.CODeparture).HasColumnName("CODeparture");
            this.Property(t => t.CODestination).HasColumnName("CODestination");
            this.Property(t => t.HolderID).HasColumnName("HolderID");
            this.Property(t => t.HolderTIRID).HasColumnName("HolderTIRID");
            this.Property(t => t.HolderName).HasColumnName("HolderName");
            this.Property(t => t.HolderStreetAndNumber).HasColumnName("HolderStreetAndNumber");
            this.Property(t => t.HolderPostcode).HasColumnName("HolderPostcode");
            this.Property(t => t.HolderCity).HasColumnName("HolderCity");
            this.Property(t => t.HolderCountry).HasColumnName("HolderCountry");
            this.Property(t => t.HolderContactName).HasColumnName("HolderContactName");
            this.Property(t => t.HolderContactPhone).HasColumnName("HolderContactPhone");
            this.Property(t => t.HolderEmail).HasColumnName("HolderEmail");
            this.Property(t => t.RepID).HasColumnName("RepID");
            this.Property(t => t.RepStatus).HasColumnName("RepStatus");
            this.Property(t => t.RepContactName).HasColumnName("RepContactName");
            this.Property(t => t.RepContactPhone).HasColumnName("RepContactPhone");
            this.Property(t => t.RepContactEmail).HasColumnName("RepContactEmail");
            this.Property(t => t.CountryDispatch).HasColumnName("CountryDispatch");
            this.Property(t => t.CountryDestination).HasColumnName("CountryDestination");
            this.Property(t => t.Container).HasColumnName("Container");
            this.Property(t => t.TranspModeInland).HasColumnName("TranspModeInland");
            this.Property(t => t.TranspModeBorder).HasColumnName("TranspModeBorder");
            this.Property(t => t.TranspTypeBorder).HasColumnName("TranspTypeBorder");
            // TotalGrossMass, like TotalValueOfGoods and EstCustDebt, relies on conventions for
            // its column type because this map configures nothing but its name.
            this.Property(t => t.TotalGrossMass).HasColumnName("TotalGrossMass");
            this.Property(t => t.RefNoUCR).HasColumnName("RefNoUCR");
            this.Property(t => t.CarrierID).HasColumnName("CarrierID");
            this.Property(t => t.CarrierContactName).HasColumnName("CarrierContactName");
            this.Property(t => t.CarrierContactPhone).HasColumnName("CarrierContactPhone");
            this.Property(t => t.CarrierContactEmail).HasColumnName("CarrierContactEmail");
            this.Property(t => t.LoadingPlace).HasColumnName("LoadingPlace");
            this.Property(t => t.UnloadingPlace).HasColumnName("UnloadingPlace");
            this.Property(t => t.AgreedLocCode).HasColumnName("AgreedLocCode");
            this.Property(t => t.AgreedLocation).HasColumnName("AgreedLocation");
            this.Property(t => t.AuthLocation).HasColumnName("AuthLocation");
            this.Property(t => t.CustomsSubplace).HasColumnName("CustomsSubplace");
            this.Property(t => t.EstCustDebt).HasColumnName("EstCustDebt");
            this.Property(t => t.SpecCircum).HasColumnName("SpecCircum");
            this.Property(t => t.TranspChargPay).HasColumnName("TranspChargPay");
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
            this.Property(t => t.AuthConsigneeTIN).HasColumnName("AuthConsigneeTIN");
            this.Property(t => t.GuaranteeType).HasColumnName("GuaranteeType");
            this.Property(t => t.ControlResultCodeDep).HasColumnName("ControlResultCodeDep");
            this.Property(t => t.DateLimit).HasColumnName("DateLimit");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.PositionMark).HasColumnName("PositionMark");
            this.Property(t => t.Remark).HasColumnName("Remark");
            this.Property(t => t.LocationType).HasColumnName("LocationType");
            this.Property(t => t.LocationID).HasColumnName("LocationID");
            this.Property(t => t.LocationAuthNo).HasColumnName("LocationAuthNo");
            this.Property(t => t.LocationAdditID).HasColumnName("LocationAdditID");
            this.Property(t => t.LocationUNCode).HasColumnName("LocationUNCode");
            this.Property(t => t.LocationCO).HasColumnName("LocationCO");
            this.Property(t => t.LocationLat).HasColumnName("LocationLat");
            this.Property(t => t.LocationLong).HasColumnName("LocationLong");
            this.Property(t => t.LocationEconOp).HasColumnName("LocationEconOp");
            this.Property(t => t.LocationAddress).HasColumnName("LocationAddress");
            this.Property(t => t.LocationPostCode).HasColumnName("LocationPostCode");
            this.Property(t => t.LocationCity).HasColumnName("LocationCity");
            this.Property(t => t.LocationCountry).HasColumnName("LocationCountry");
            this.Property(t => t.LocationPCHouseNo).HasColumnName("LocationPCHouseNo");
            this.Property(t => t.LocationPCPostCode).HasColumnName("LocationPCPostCode");
            this.Property(t => t.LocationPCCountry).HasColumnName("LocationPCCountry");
            this.Property(t => t.LocationContactName).HasColumnName("LocationContactName");
            this.Property(t => t.LocationContactPhone).HasColumnName("LocationContactPhone");
            this.Property(t => t.LocationContactEmail).HasColumnName("LocationContactEmail");
            this.Property(t => t.LoadingUNLoCode).HasColumnName("LoadingUNLoCode");
            this.Property(t => t.LoadingCountry).HasColumnName("LoadingCountry");
            this.Property(t => t.LoadingLocation).HasColumnName("LoadingLocation");
            this.Property(t => t.UnloadingUNLoCode).HasColumnName("UnloadingUNLoCode");
            this.Property(t => t.UnloadingCountry).HasColumnName("UnloadingCountry");
            this.Property(t => t.UnloadingLocation).HasColumnName("UnloadingLocation");
            this.Property(t => t.MethodOfPayment).HasColumnName("MethodOfPayment");
            // ScenarioID and RepTIN are mapped here. RepTIN's 17-character limit comes from the
            // first block, which is merged with this column-name call into one setting.
            this.Property(t => t.ScenarioID).HasColumnName("ScenarioID");
            this.Property(t => t.RepTIN).HasColumnName("RepTIN");
            this.Property(t => t.RefDocNo).HasColumnName("RefDocNo");
            // WriteOffDate, CancelTS, RgstTS and AmdTS get no facets. None is marked as a
            // concurrency token or row version in this map, so EF treats them as ordinary columns
            // that it writes on insert and update.
            this.Property(t => t.WriteOffDate).HasColumnName("WriteOffDate");
            this.Property(t => t.CancelTS).HasColumnName("CancelTS");
            this.Property(t => t.RgstTS).HasColumnName("RgstTS");
            this.Property(t => t.DiscrpDT).HasColumnName("DiscrpDT");
            this.Property(t => t.AmdTS).HasColumnName("AmdTS");
            // IsRegistered takes its type and nullability from its CLR type. No default value is
            // configured here.
            this.Property(t => t.IsRegistered).HasColumnName("IsRegistered");
            this.Property(t => t.BindInternWaverID).HasColumnName("BindInternWaverID");
            this.Property(t => t.TransporterTIN).HasColumnName("TransporterTIN");
            this.Property(t => t.TransporterName).HasColumnName("TransporterName");
            this.Property(t => t.InvoicingPartyTIN).HasColumnName("InvoicingPartyTIN");
            // Any Declaration property not named in this constructor is still mapped by EF
            // convention to a column of the same name. Only an Ignore call or a NotMapped
            // attribute keeps it out of the table.
            this.Property(t => t.InvoicingPartyName).HasColumnName("InvoicingPartyName");
        }
    }
}
