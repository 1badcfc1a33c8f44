/*
 * Maps DeclGuaranteeReference to its same-named table, keyed on DGRID. GRN is required and capped
 * at 24 characters, while Currency (3) and AccessCode (4) are optional. Every property is bound to
 * a column of the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclGuaranteeReferenceMap : EntityTypeConfiguration<DeclGuaranteeReference>
    {
        public DeclGuaranteeReferenceMap()
        {
            // Primary Key
            this.HasKey(t => t.DGRID);

            this.Property(t => t.GRN)
                .IsRequired()
                .HasMaxLength(24);

            this.Property(t => t.Currency)
                .HasMaxLength(3);

            this.Property(t => t.AccessCode)
                .HasMaxLength(4);

            // Table & Column Mappings
            this.ToTable("DeclGuaranteeReference");
            this.Property(t => t.DGRID).HasColumnName("DGRID");
            // DGID shares its name with the key in DeclGuaranteeMap, but it is mapped here only as
            // a column, with no relationship configured.
            this.Property(t => t.DGID).HasColumnName("DGID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.GRN).HasColumnName("GRN");
            this.Property(t => t.Currency).HasColumnName("Currency");
            // AmountCovered gets no facet settings, so its column type follows EF conventions for
            // the property's type.
            this.Property(t => t.AmountCovered).HasColumnName("AmountCovered");
            this.Property(t => t.AccessCode).HasColumnName("AccessCode");
        }
    }
}
