/*
 * Configures the Entity Framework mapping of MethodOfPayment onto the table of the same name. Code
 * is the required key and Descr is a required text of up to 100 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class MethodOfPaymentMap : EntityTypeConfiguration<MethodOfPayment>
    {
        public MethodOfPaymentMap()
        {
            // Primary Key
            HasKey(t => t.Code);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(1);

            // Code is both the key and one character long, so the table holds at most one row per
            // distinct character.
            Property(t => t.Descr)
                .IsRequired()
                .HasMaxLength(100);

            // Table & Column Mappings
            ToTable("MethodOfPayment");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
