/*
 * Maps DeclCIAdditionalInfo onto the DeclCIAdditionalInfo table. AIID is the key, InfoCode is
 * required with at most 5 characters, and InfoText is optional.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCIAdditionalInfoMap : EntityTypeConfiguration<DeclCIAdditionalInfo>
    {
        public DeclCIAdditionalInfoMap()
        {
            // Primary Key
            this.HasKey(t => t.AIID);

            this.Property(t => t.InfoCode)
                .IsRequired()
                .HasMaxLength(5);

            // There is no IsRequired here, so InfoText may be null; only its length of at most 512
            // is enforced.
            this.Property(t => t.InfoText)
                .HasMaxLength(512);

            this.ToTable("DeclCIAdditionalInfo");
            this.Property(t => t.AIID).HasColumnName("AIID");
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.InfoCode).HasColumnName("InfoCode");
            this.Property(t => t.InfoText).HasColumnName("InfoText");
        }
    }
}
