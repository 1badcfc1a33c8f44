/*
 * Maps DeclPrevDocument to its table, keyed on PDID. It requires DocType (4) and DocRefNo (70) and
 * allows a nullable ComplOfInfo (35). It mirrors DeclHCPrevDocumentMap, except that the owning
 * column here is DID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclPrevDocumentMap : EntityTypeConfiguration<DeclPrevDocument>
    {
        public DeclPrevDocumentMap()
        {
            // Primary Key
            this.HasKey(t => t.PDID);

            this.Property(t => t.DocType)
                .IsRequired()
                .HasMaxLength(4);

            // Required and capped at 70 characters, the same width as DocRefNo in every document
            // map.
            this.Property(t => t.DocRefNo)
                .IsRequired()
                .HasMaxLength(70);

            // Nullable; a value longer than 35 characters does not fit the column.
            this.Property(t => t.ComplOfInfo)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DeclPrevDocument");
            this.Property(t => t.PDID).HasColumnName("PDID");
            // DID is a plain column; this class declares no relationship.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.DocType).HasColumnName("DocType");
            this.Property(t => t.DocRefNo).HasColumnName("DocRefNo");
            this.Property(t => t.ComplOfInfo).HasColumnName("ComplOfInfo");
        }
    }
}
