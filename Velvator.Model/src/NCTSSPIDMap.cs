/*
 * Maps NCTSSPID to the NCTSSPID table with a composite key of SPID and SPType, so one SPID may
 * appear once for each SPType.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class NCTSSPIDMap : EntityTypeConfiguration<NCTSSPID>
    {
        public NCTSSPIDMap()
        {
            // Primary Key
            this.HasKey(t => new { t.SPID, t.SPType });

            // Properties
            this.Property(t => t.SPID)
                .IsRequired();

            // Both key parts are required, and the key order is SPID then SPType, as listed in the
            // anonymous type; key-based calls such as DbSet.Find take the values in that order.
            this.Property(t => t.SPType)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("NCTSSPID");
            this.Property(t => t.SPID).HasColumnName("SPID");
            this.Property(t => t.SPType).HasColumnName("SPType");
            this.Property(t => t.CO).HasColumnName("CO");
            this.Property(t => t.IsValid).HasColumnName("IsValid");
            this.Property(t => t.PrincipalTIN).HasColumnName("PrincipalTIN");
            this.Property(t => t.PrincipalName).HasColumnName("PrincipalName");
        }
    }
}
