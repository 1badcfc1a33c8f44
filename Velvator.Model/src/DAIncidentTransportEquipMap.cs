/*
 * Entity Framework configuration that maps DAIncidentTransportEquip to its table, keyed on EID,
 * with ContainerID optional and capped at 17 characters. Each row must point through DAIID to one
 * DeclarationArrivalIncident. It is also the parent that DAIncidentSealMap attaches seals to
 * through EID.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DAIncidentTransportEquipMap : EntityTypeConfiguration<DAIncidentTransportEquip>
  {
    public DAIncidentTransportEquipMap()
    {
      // Primary Key
      this.HasKey(t => t.EID);

      // Properties
      this.Property(t => t.ContainerID)
          .HasMaxLength(17);

      // Table & Column Mappings
      this.ToTable("DAIncidentTransportEquip");
      this.Property(t => t.EID).HasColumnName("EID");
      this.Property(t => t.DAIID).HasColumnName("DAIID");
      this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
      this.Property(t => t.ContainerID).HasColumnName("ContainerID");
      this.Property(t => t.NumerOfSeals).HasColumnName("NumerOfSeals");

      // Relationships
      this.HasRequired(t => t.DeclarationArrivalIncident)
          .WithMany(t => t.DAIncidentTransportEquips)
          .HasForeignKey(d => d.DAIID);
    }
  }
}
