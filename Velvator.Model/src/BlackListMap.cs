/*
 * Maps BlackList to its table with PartnerTIN as the required key, so each partner appears at most
 * once and a change of status is an update of StatusID.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class BlackListMap : EntityTypeConfiguration<BlackList>
    {
        public BlackListMap()
        {
            // Primary Key
            this.HasKey(t => t.PartnerTIN);

            // Properties
            this.Property(t => t.PartnerTIN)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("BlackList");
            this.Property(t => t.PartnerTIN).HasColumnName("PartnerTIN");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            // Remark is not marked required and may be null.
            this.Property(t => t.Remark).HasColumnName("Remark");
        }
    }
}
