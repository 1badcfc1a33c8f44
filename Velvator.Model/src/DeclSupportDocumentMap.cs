/*
 * Tells Entity Framework how to map the DeclSupportDocument entity onto the DeclSupportDocument
 * table. SDID is the key, DocType and DocRefNo are required and have length caps, and ComplOfInfo
 * is optional with a cap. Every property is bound to a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclSupportDocumentMap : EntityTypeConfiguration<DeclSupportDocument>
    {
        public DeclSupportDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.SDID);

            // Properties
            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);
            
            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);
            
            // ComplOfInfo is not marked required, so it stays nullable. A null value passes, but a
            // value longer than 35 characters is rejected by Entity Framework validation on save.
            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DeclSupportDocument");
            this.Property(t => t.SDID).HasColumnName("SDID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            this.Property(t => t.DocLineItemNo).HasColumnName("DocLineItemNo");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");

        }
    }
}
