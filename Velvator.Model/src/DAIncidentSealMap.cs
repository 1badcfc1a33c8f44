/*
 * Entity Framework configuration that maps DAIncidentSeal to the DAIncidentSeal table, keyed on
 * DSID, with SealID required and at most 20 characters. Each seal belongs to exactly one
 * DAIncidentTransportEquip, linked through EID and listed in that entity's DAIncidentSeals
 * collection.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DAIncidentSealMap : EntityTypeConfiguration<DAIncidentSeal>
  {
    public DAIncidentSealMap()
    {
      // Primary Key
      this.HasKey(t => t.DSID);
      
      // Properties
      this.Property(t => t.SealID)
          .IsRequired()
          .HasMaxLength(20);

      // Table & Column Mappings
      this.ToTable("DAIncidentSeal");
      this.Property(t => t.DSID).HasColumnName("DSID");
      this.Property(t => t.EID).HasColumnName("EID");
      this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
      this.Property(t => t.SealID).HasColumnName("SealID");

      // Relationships
      this.HasRequired(t => t.DAIncidentTransportEquip)
          .WithMany(t => t.DAIncidentSeals)
          .HasForeignKey(d => d.EID);
    }
  }
}
