/*
 * Entity Framework configuration for DeclItemSpecMnt, mapped to the table of that name with SMID
 * as its key. It requires AddtInfoID, caps it at five characters, and leaves the free text (70)
 * and export country (2) optional.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclItemSpecMntMap : EntityTypeConfiguration<DeclItemSpecMnt>
    {
        public DeclItemSpecMntMap()
        {
            // Primary Key
            this.HasKey(t => t.SMID);

            // Properties
            this.Property(t => t.MntText)
                .HasMaxLength(70);

            this.Property(t => t.AddtInfoID)
                .IsRequired()
                .HasMaxLength(5);

            this.Property(t => t.ExportCountry)
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("DeclItemSpecMnt");
            // DGIID is a plain column, and ExportEC has no extra settings.
            this.Property(t => t.DGIID).HasColumnName("DGIID");
            this.Property(t => t.SMID).HasColumnName("SMID");
            this.Property(t => t.MntText).HasColumnName("MntText");
            this.Property(t => t.AddtInfoID).HasColumnName("AddtInfoID");
            this.Property(t => t.ExportEC).HasColumnName("ExportEC");
            this.Property(t => t.ExportCountry).HasColumnName("ExportCountry");
        }
    }
}
