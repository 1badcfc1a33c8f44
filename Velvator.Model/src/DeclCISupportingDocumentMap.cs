/*
 * Maps DeclCISupportingDocument onto its same-named table with SDID as the key. DocType and
 * DocRefNo are required, with caps of 4 and 70, while ComplOfInfo is optional. The same string
 * limits appear in DeclCIPrevDocumentMap.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclCISupportingDocumentMap : EntityTypeConfiguration<DeclCISupportingDocument>
    {
        public DeclCISupportingDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.SDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // ComplOfInfo has no IsRequired, so null is accepted; only its 35-character cap is
            // checked.
            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            this.ToTable("DeclCISupportingDocument");
            this.Property(t => t.SDID).HasColumnName("SDID");
            this.Property(t => t.CIID).HasColumnName("CIID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            // DocLineItemNo gets only a column name, so its nullability follows its CLR type.
            this.Property(t => t.DocLineItemNo).HasColumnName("DocLineItemNo");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");
        }
    }
}
