/*
 * Maps LPSLog to the LPSLog table with LogID as the key and names its four columns. No length or
 * required rules are set here, so every column keeps Entity Framework's defaults.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class LPSLogMap : EntityTypeConfiguration<LPSLog>
    {
        public LPSLogMap()
        {
            // Primary Key
            this.HasKey(t => t.LogID);

            // Table & Column Mappings
            this.ToTable("LPSLog");
            this.Property(t => t.LogID).HasColumnName("LogID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.LPSStatus).HasColumnName("LPSStatus");
            this.Property(t => t.ErrorMessage).HasColumnName("ErrorMessage");
        }
    }
}
