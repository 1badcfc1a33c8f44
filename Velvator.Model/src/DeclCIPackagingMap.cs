/*
 * Maps DeclCIPackaging onto the DeclCIPackaging table. PID is the key, TypeOfPackages is a
 * required string of at most 2 characters, and ShippingMarks is optional.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCIPackagingMap : EntityTypeConfiguration<DeclCIPackaging>
    {
        public DeclCIPackagingMap()
        {
            // Primary Key
            this.HasKey(t => t.PID);

            this.Property(t => t.TypeOfPackages)
                .IsRequired()
                .HasMaxLength(2);

            // ShippingMarks may be null, but a value longer than 512 characters fails validation
            // on save.
            this.Property(t => t.ShippingMarks)
                .HasMaxLength(512);

            this.ToTable("DeclCIPackaging");
            this.Property(t => t.PID).HasColumnName("PID");
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.TypeOfPackages).HasColumnName("TypeOfPackages");
            // NumberOfPackages gets only a column name, so whether it is nullable follows from its
            // CLR type.
            this.Property(t => t.NumberOfPackages).HasColumnName("NumberOfPackages");
            this.Property(t => t.ShippingMarks).HasColumnName("ShippingMarks");
        }
    }
}
