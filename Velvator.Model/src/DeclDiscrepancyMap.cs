/*
 * Entity Framework configuration mapping DeclDiscrepancy to the DeclDiscrepancies table, keyed on
 * DiscID. Only NotificationText gets a facet: it is optional and at most 512 characters. DID, the
 * two dates and DeclStatusID map to same-named columns, with no relationship or requirement set
 * here.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
  public class DeclDiscrepancyMap : EntityTypeConfiguration<DeclDiscrepancy>
  {
    public DeclDiscrepancyMap()
    {
      // Primary Key
      this.HasKey(t => t.DiscID);

      // Properties
      this.Property(t => t.NotificationText)
          .HasMaxLength(512);

      // Table & Column Mappings
      this.ToTable("DeclDiscrepancies");
      this.Property(t => t.DiscID).HasColumnName("DiscID");
      this.Property(t => t.DID).HasColumnName("DID");
      this.Property(t => t.CDate).HasColumnName("CDate");
      this.Property(t => t.NotificationDate).HasColumnName("NotificationDate");
      this.Property(t => t.NotificationText).HasColumnName("NotificationText");
      this.Property(t => t.DeclStatusID).HasColumnName("DeclStatusID");
    }
  }
}
