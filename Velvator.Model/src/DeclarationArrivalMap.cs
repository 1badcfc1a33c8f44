/*
 * Configures how Entity Framework 6 stores the DeclarationArrival entity in the DeclarationArrival
 * table. The constructor makes two passes over the same properties: the first sets the key and the
 * string constraints (required flags and maximum lengths), and the second maps each property to a
 * column of the same name. Both passes act on the same per-property configuration, so their order
 * does not matter. The map takes effect once an instance is added to a model builder's
 * configurations.
 */
namespace Velvator.Model
{
    /// <summary>
    /// Velvator.Model.DeclarationArrivalMap
    /// </summary>
    public class DeclarationArrivalMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<DeclarationArrival>
    {
        /// <summary>
        /// Properties left out of the first block, such as the dates and DID, keep EF's default
        /// nullability and size for their CLR type, since only IsRequired and HasMaxLength change
        /// those here.
        /// </summary>
        public DeclarationArrivalMap()
        {
            // Primary Key
            HasKey(t => t.DAID);

            // Properties
            Property(t => t.MRN).IsRequired().HasMaxLength(18);
            // EF validation checks a maximum length before SaveChanges, so a longer value fails
            // the save rather than being truncated; the limit also sets the column size when EF
            // generates the schema.
            Property(t => t.EmpID).IsRequired().HasMaxLength(13);
            // IsRequired on a string makes the column non-nullable, and EF validation fails the
            // save when the value is null.
            Property(t => t.StatusID).IsRequired().HasMaxLength(3);
            Property(t => t.Descr).HasMaxLength(200);
            Property(t => t.Remark).HasMaxLength(500);
            Property(t => t.ControlText).HasMaxLength(512);
            Property(t => t.RejectType).HasMaxLength(3);
            Property(t => t.RejectReason).HasMaxLength(512);
            Property(t => t.SimpProcID).HasMaxLength(20);
            Property(t => t.CODestinationActual).HasMaxLength(8);
            Property(t => t.TraderID).HasMaxLength(17);
            // With MRN, EmpID and StatusID, this is one of four string properties marked required
            // in this map.
            Property(t => t.NCTSDocLangCode).IsRequired().HasMaxLength(2);
            Property(t => t.LocationType).HasMaxLength(1);
            Property(t => t.LocationID).HasMaxLength(1);
            Property(t => t.LocationAuthNo).HasMaxLength(35);
            Property(t => t.LocationAdditID).HasMaxLength(4);
            Property(t => t.LocationUNCode).HasMaxLength(17);
            Property(t => t.CODeparture).HasMaxLength(8);
            Property(t => t.LocationCO).HasMaxLength(8);
            Property(t => t.LocationLat).HasMaxLength(17);
            Property(t => t.LocationLong).HasMaxLength(17);
            Property(t => t.LocationEconOp).HasMaxLength(17);
            Property(t => t.LocationAddress).HasMaxLength(70);
            Property(t => t.LocationPostCode).HasMaxLength(17);
            Property(t => t.LocationCity).HasMaxLength(35);
            Property(t => t.LocationCountry).HasMaxLength(2);
            Property(t => t.LocationPCHouseNo).HasMaxLength(17);
            Property(t => t.LocationPCPostCode).HasMaxLength(17);
            Property(t => t.LocationPCCountry).HasMaxLength(2);
            Property(t => t.LocationContactName).HasMaxLength(70);
            Property(t => t.LocationContactPhone).HasMaxLength(35);
            Property(t => t.IdentityMeansArrival).HasMaxLength(35);
            // Properties here need not follow the column order below, because EF matches
            // configurations by property, not by position.
            Property(t => t.LocationContactEmail).HasMaxLength(256);

            // Table & Column Mappings
            ToTable("DeclarationArrival");
            // Every HasColumnName here repeats the property's own name, which pins the column
            // names so that renaming a property won't silently change the column it reads.
            Property(t => t.DAID).HasColumnName("DAID");
            Property(t => t.DID).HasColumnName("DID");
            Property(t => t.MRN).HasColumnName("MRN");
            Property(t => t.CreateDT).HasColumnName("CreateDT");
            Property(t => t.UpdateDT).HasColumnName("UpdateDT");
            Property(t => t.EmpID).HasColumnName("EmpID");
            Property(t => t.StatusID).HasColumnName("StatusID");
            Property(t => t.StatusDT).HasColumnName("StatusDT");
            Property(t => t.Descr).HasColumnName("Descr");
            // Settings made twice for one property combine, so naming the column here keeps the
            // 35-character limit set earlier.
            Property(t => t.IdentityMeansArrival).HasColumnName("IdentityMeansArrival");
            Property(t => t.Remark).HasColumnName("Remark");
            Property(t => t.ControlNotificationDate).HasColumnName("ControlNotificationDate");
            Property(t => t.ControlType).HasColumnName("ControlType");
            Property(t => t.ControlText).HasColumnName("ControlText");
            Property(t => t.RejectType).HasColumnName("RejectType");
            Property(t => t.RejectDate).HasColumnName("RejectDate");
            Property(t => t.RejectCode).HasColumnName("RejectCode");
            Property(t => t.RejectReason).HasColumnName("RejectReason");
            Property(t => t.ArrNotificationDate).HasColumnName("ArrNotificationDate");
            Property(t => t.SimplifideProcedure).HasColumnName("SimplifideProcedure");
            Property(t => t.Incindent).HasColumnName("Incindent");
            Property(t => t.SimpProcID).HasColumnName("SimpProcID");
            Property(t => t.ScenarioID).HasColumnName("ScenarioID");
            Property(t => t.CODestinationActual).HasColumnName("CODestinationActual");
            Property(t => t.TraderID).HasColumnName("TraderID");
            Property(t => t.NCTSDocLangCode).HasColumnName("NCTSDocLangCode");
            Property(t => t.LocationType).HasColumnName("LocationType");
            Property(t => t.LocationID).HasColumnName("LocationID");
            Property(t => t.LocationAuthNo).HasColumnName("LocationAuthNo");
            Property(t => t.LocationAdditID).HasColumnName("LocationAdditID");
            Property(t => t.LocationUNCode).HasColumnName("LocationUNCode");
            Property(t => t.CODeparture).HasColumnName("CODeparture");
            Property(t => t.LocationCO).HasColumnName("LocationCO");
            Property(t => t.LocationLat).HasColumnName("LocationLat");
            Property(t => t.LocationLong).HasColumnName("LocationLong");
            Property(t => t.LocationEconOp).HasColumnName("LocationEconOp");
            Property(t => t.LocationAddress).HasColumnName("LocationAddress");
            Property(t => t.LocationPostCode).HasColumnName("LocationPostCode");
            Property(t => t.LocationCity).HasColumnName("LocationCity");
            Property(t => t.LocationCountry).HasColumnName("LocationCountry");
            Property(t => t.LocationPCHouseNo).HasColumnName("LocationPCHouseNo");
            Property(t => t.LocationPCPostCode).HasColumnName("LocationPCPostCode");
            Property(t => t.LocationPCCountry).HasColumnName("LocationPCCountry");
            Property(t => t.LocationContactName).HasColumnName("LocationContactName");
            Property(t => t.LocationContactPhone).HasColumnName("LocationContactPhone");
            // A public property of the entity left out of this constructor would still be mapped
            // by EF convention to a column of its own name.
            Property(t => t.LocationContactEmail).HasColumnName("LocationContactEmail");
        }
    }
}
