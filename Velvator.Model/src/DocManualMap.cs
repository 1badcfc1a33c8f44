/*
 * Maps DocManual entries to the DocManual table, keyed by ManualID. Only DocID and FieldName are
 * required, so the rules, required flag, title and description may be left null.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DocManualMap : EntityTypeConfiguration<DocManual>
    {
        public DocManualMap()
        {
            // Primary Key
            this.HasKey(t => t.ManualID);

            // Properties
            this.Property(t => t.DocID)
                .IsRequired();

            this.Property(t => t.FieldName)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("DocManual");
            this.Property(t => t.ManualID).HasColumnName("ManualID");
            this.Property(t => t.DocID).HasColumnName("DocID");
            this.Property(t => t.FieldName).HasColumnName("FieldName");
            this.Property(t => t.FieldRules).HasColumnName("FieldRules");
            // This IsRequired is the string column on DocManual, not the Entity Framework method
            // of the same name that is called above.
            this.Property(t => t.IsRequired).HasColumnName("IsRequired");
            this.Property(t => t.FieldTitle).HasColumnName("FieldTitle");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
