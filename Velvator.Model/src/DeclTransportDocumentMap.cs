/*
 * Maps the DeclTransportDocument entity to its table for Entity Framework, keyed on TDID. DocType
 * and DocRefNo are required and capped at 4 and 70 characters. Unlike the support-document map, it
 * has no line-item or extra-information columns.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclTransportDocumentMap : EntityTypeConfiguration<DeclTransportDocument>
    {
        public DeclTransportDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.TDID);

            // Properties
            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);
            
            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);
            
            // Table & Column Mappings
            this.ToTable("DeclTransportDocument");
            // Explicit column names keep the stored names fixed even if a property is renamed.
            this.Property(t => t.TDID).HasColumnName("TDID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
        }
    }
}
