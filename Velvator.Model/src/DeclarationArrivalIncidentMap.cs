/*
 * Entity Framework configuration mapping DeclarationArrivalIncident to its table, keyed on DAIID.
 * No property is marked required, so each string here accepts null and is only length-limited.
 * DAIncidentTransportEquipMap links this table back through DAIID into the
 * DAIncidentTransportEquips collection. DAID has no relationship configured in this class.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclarationArrivalIncidentMap : EntityTypeConfiguration<DeclarationArrivalIncident>
  {
    public DeclarationArrivalIncidentMap()
    {
      // Primary Key
      this.HasKey(t => t.DAIID);

      // Properties
      this.Property(t => t.IncidentCode)
          .HasMaxLength(9);

      this.Property(t => t.IncidentText)
          .HasMaxLength(512);

      // Each endorsement text field shares the 35-character limit used for names and places in
      // these maps, except the 2-character country.
      this.Property(t => t.EndorsementAuth)
          .HasMaxLength(35);

      this.Property(t => t.EndorsementPlace)
          .HasMaxLength(35);

      this.Property(t => t.EndorsementCountry)
          .HasMaxLength(2);

      // LocationID holds at most one character, so any longer value fails validation when the
      // context saves.
      this.Property(t => t.LocationID)
          .HasMaxLength(1);

      this.Property(t => t.LocationUNCode)
          .HasMaxLength(17);

      this.Property(t => t.LocationCountry)
          .HasMaxLength(2);

      // Latitude and longitude carry a 17-character length limit, so they are stored as
      // length-limited values rather than numeric columns.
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

      // TSTransportType and TSNationality are both capped at 2 characters, while TSTransportID
      // allows 35.
      this.Property(t => t.TSTransportType)
          .HasMaxLength(2);

      this.Property(t => t.TSTransportID)
          .HasMaxLength(35);

      this.Property(t => t.TSNationality)
          .HasMaxLength(2);

      // Table & Column Mappings
      this.ToTable("DeclarationArrivalIncident");
      // Every column name here equals its property name.
      this.Property(t => t.DAIID).HasColumnName("DAIID");
      this.Property(t => t.DAID).HasColumnName("DAID");
      this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
      this.Property(t => t.IncidentCode).HasColumnName("IncidentCode");
      this.Property(t => t.IncidentText).HasColumnName("IncidentText");
      this.Property(t => t.EndorsementDate).HasColumnName("EndorsementDate");
      this.Property(t => t.EndorsementAuth).HasColumnName("EndorsementAuth");
      this.Property(t => t.EndorsementPlace).HasColumnName("EndorsementPlace");
      this.Property(t => t.EndorsementCountry).HasColumnName("EndorsementCountry");
      this.Property(t => t.LocationID).HasColumnName("LocationID");
      this.Property(t => t.LocationUNCode).HasColumnName("LocationUNCode");
      this.Property(t => t.LocationCountry).HasColumnName("LocationCountry");
      this.Property(t => t.LocationLat).HasColumnName("LocationLat");
      this.Property(t => t.LocationLong).HasColumnName("LocationLong");
      this.Property(t => t.LocationEconOp).HasColumnName("LocationEconOp");
      this.Property(t => t.LocationAddress).HasColumnName("LocationAddress");
      this.Property(t => t.LocationPostCode).HasColumnName("LocationPostCode");
      this.Property(t => t.LocationCity).HasColumnName("LocationCity");
      // TSContainer has no facet above, so only its column name is set. The same holds for
      // SequenceNumber and EndorsementDate.
      this.Property(t => t.TSContainer).HasColumnName("TSContainer");
      this.Property(t => t.TSTransportType).HasColumnName("TSTransportType");
      this.Property(t => t.TSTransportID).HasColumnName("TSTransportID");
      this.Property(t => t.TSNationality).HasColumnName("TSNationality");
    }
  }
}
