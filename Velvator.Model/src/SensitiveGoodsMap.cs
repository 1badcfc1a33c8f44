/*
 * Maps SensitiveGoods to the SensitiveGood table, keyed by the required Tariff, so each tariff
 * number has at most one row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class SensitiveGoodsMap : EntityTypeConfiguration<SensitiveGoods>
    {
        public SensitiveGoodsMap()
        {
            // Primary Key
            this.HasKey(t => t.Tariff);

            // Properties
            this.Property(t => t.Tariff)
                .IsRequired();

            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("SensitiveGood");
            // The table name is singular, unlike the class name, and Code is read from the SGCode
            // column; it is a non-nullable int, so a NULL there cannot be loaded.
            this.Property(t => t.Tariff).HasColumnName("Tariff");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.Code).HasColumnName("SGCode");
        }
    }
}
