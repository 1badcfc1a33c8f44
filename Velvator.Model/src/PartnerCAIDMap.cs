/*
 * Maps PartnerCAID to the PartnerCAID table keyed by the required string CAID, with PPass in an
 * optional column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class PartnerCAIDMap : EntityTypeConfiguration<PartnerCAID>
    {
        public PartnerCAIDMap()
        {
            // Primary Key
            this.HasKey(t => t.CAID);

            // Properties
            this.Property(t => t.CAID)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("PartnerCAID");
            // CAID, a string key, gets no generated value, so each new row must carry it.
            this.Property(t => t.CAID).HasColumnName("CAID");
            this.Property(t => t.PPass).HasColumnName("PPass");
        }
    }
}
