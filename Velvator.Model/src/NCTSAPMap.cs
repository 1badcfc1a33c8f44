/*
 * Maps NCTSAP to the NCTSAP table with a composite key of APID and APType, so one APID can appear
 * once for each APType.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class NCTSAPMap : EntityTypeConfiguration<NCTSAP>
    {
        public NCTSAPMap()
        {
            // Primary Key
            this.HasKey(t => new { t.APID, t.APType });

            // Properties
            this.Property(t => t.APID)
                .IsRequired();

            // Both key parts are required; key order follows the anonymous type, APID first, which
            // is the order key-based calls such as DbSet.Find take their values in.
            this.Property(t => t.APType)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("NCTSAP");
            this.Property(t => t.APID).HasColumnName("APID");
            this.Property(t => t.APType).HasColumnName("APType");
            this.Property(t => t.CO).HasColumnName("CO");
            this.Property(t => t.IsValid).HasColumnName("IsValid");
            this.Property(t => t.PrincipalTIN).HasColumnName("PrincipalTIN");
            this.Property(t => t.PrincipalName).HasColumnName("PrincipalName");
        }
    }
}
