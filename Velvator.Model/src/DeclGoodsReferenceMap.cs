/*
 * Maps DeclGoodsReference to the DeclGoodsReference table, keyed on GRID, with each property on a
 * same-named column and no required or length settings at all.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclGoodsReferenceMap : EntityTypeConfiguration<DeclGoodsReference>
    {
        public DeclGoodsReferenceMap()
        {
            // Primary Key
            this.HasKey(t => t.GRID);

            // Table & Column Mappings
            this.ToTable("DeclGoodsReference");
            this.Property(t => t.GRID).HasColumnName("GRID");
            // EID is only a plain column here; this class defines no relationship for it.
            this.Property(t => t.EID).HasColumnName("EID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.GoodsItemNumber).HasColumnName("GoodsItemNumber");
        }
    }
}
