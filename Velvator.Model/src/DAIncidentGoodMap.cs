/*
 * Maps DAIncidentGood rows keyed by GRID and ties each to exactly one DAIncidentTransportEquip
 * through the EID foreign key, the inverse of that entity's DAIncidentGoods collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DAIncidentGoodMap : EntityTypeConfiguration<DAIncidentGood>
    {
        public DAIncidentGoodMap()
        {
            // Primary Key
            this.HasKey(t => t.GRID);

            // Table & Column Mappings
            this.ToTable("DAIncidentGood");
            this.Property(t => t.GRID).HasColumnName("GRID");
            this.Property(t => t.EID).HasColumnName("EID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.GoodsItemNumber).HasColumnName("GoodsItemNumber");

            // Relationships
            this.HasRequired(t => t.DAIncidentTransportEquip)
                .WithMany(t => t.DAIncidentGoods)
                .HasForeignKey(d => d.EID);
        }
    }
}
