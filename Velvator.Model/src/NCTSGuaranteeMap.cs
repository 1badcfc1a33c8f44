/*
 * Maps NCTSGuarantee to the NCTSGuarantee table keyed by the required string GRN, with GType,
 * Descr, CustomsOffice and IsValid in columns of the same names.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class NCTSGuaranteeMap : EntityTypeConfiguration<NCTSGuarantee>
    {
        public NCTSGuaranteeMap()
        {
            // Primary Key
            this.HasKey(t => t.GRN);

            // Properties
            this.Property(t => t.GRN)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("NCTSGuarantee");
            // A string key gets no generated value, so each new guarantee must carry its GRN
            // before SaveChanges.
            this.Property(t => t.GRN).HasColumnName("GRN");
            this.Property(t => t.GType).HasColumnName("GType");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.CustomsOffice).HasColumnName("CustomsOffice");
            this.Property(t => t.IsValid).HasColumnName("IsValid");
        }
    }
}
