/*
 * Maps DeclSeal to the DeclSeal table for Entity Framework, keyed on DSID. SealID is a required
 * string, and every property is bound to a column of the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclSealMap : EntityTypeConfiguration<DeclSeal>
    {
        public DeclSealMap()
        {
            // Primary Key
            this.HasKey(t => t.DSID);

            // Required and capped at 20 characters, so the column is non-nullable and 20 wide.
            this.Property(t => t.SealID)
                .IsRequired()
                .HasMaxLength(20);

            // Table & Column Mappings
            this.ToTable("DeclSeal");
            this.Property(t => t.DSID).HasColumnName("DSID");
            // EID is only a column here, like EID in DeclGoodsReferenceMap.
            this.Property(t => t.EID).HasColumnName("EID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.SealID).HasColumnName("SealID");
        }
    }
}
