/*
 * Maps DocField translations to the DocFields table with FieldID as the key. DocID, FieldName,
 * FieldDescr and Language are all required, so every translation row names its document, field and
 * language.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DocFieldMap : EntityTypeConfiguration<DocField>
    {
        public DocFieldMap()
        {
            // Primary Key
            this.HasKey(t => t.FieldID);

            // Properties
            this.Property(t => t.DocID)
                .IsRequired();

            this.Property(t => t.FieldName)
                .IsRequired();

            this.Property(t => t.FieldDescr)
                .IsRequired();

            this.Property(t => t.Language)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("DocFields");
            // Each property keeps its own name as its column name; only the table name, DocFields,
            // differs from the class name.
            this.Property(t => t.FieldID).HasColumnName("FieldID");
            this.Property(t => t.DocID).HasColumnName("DocID");
            this.Property(t => t.FieldName).HasColumnName("FieldName");
            this.Property(t => t.FieldDescr).HasColumnName("FieldDescr");
            this.Property(t => t.Language).HasColumnName("Language");
        }
    }
}
