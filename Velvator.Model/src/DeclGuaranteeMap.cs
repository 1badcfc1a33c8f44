/*
 * Maps DeclGuarantee to its table for Entity Framework with DGID as the key. GuaranteeType is
 * required and OtherGuaranteeReference is optional, and all properties keep their own names as
 * column names.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclGuaranteeMap : EntityTypeConfiguration<DeclGuarantee>
    {
        public DeclGuaranteeMap()
        {
            // Primary Key
            this.HasKey(t => t.DGID);

            // A maximum length of 1 allows exactly one character, so GuaranteeType holds a
            // single-character code and can never be null.
            this.Property(t => t.GuaranteeType)
                .IsRequired()
                .HasMaxLength(1);

            // Without IsRequired this string stays nullable under EF conventions, but any value is
            // capped at 35 characters.
            this.Property(t => t.OtherGuaranteeReference)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DeclGuarantee");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.DGID).HasColumnName("DGID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.GuaranteeType).HasColumnName("GuaranteeType");
            this.Property(t => t.OtherGuaranteeReference).HasColumnName("OtherGuaranteeReference");
        }
    }
}
