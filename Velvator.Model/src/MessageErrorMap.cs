/*
 * Maps MessageError translation rows to the MessageError table, keyed by ErrorID, with
 * ErrorDomain, ErrorValue and Language required and ErrorTranslation optional.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class MessageErrorMap : EntityTypeConfiguration<MessageError>
    {
        public MessageErrorMap()
        {
            // Primary Key
            this.HasKey(t => t.ErrorID);

            // Properties
            this.Property(t => t.ErrorDomain)
                .IsRequired();

            this.Property(t => t.ErrorValue)
                .IsRequired();

            this.Property(t => t.Language)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("MessageError");
            // ErrorID, an int key, is store-generated by EF6 convention; only ErrorID is a key, so
            // this map does not keep the domain, value and language combination unique.
            this.Property(t => t.ErrorID).HasColumnName("ErrorID");
            this.Property(t => t.ErrorDomain).HasColumnName("ErrorDomain");
            this.Property(t => t.ErrorValue).HasColumnName("ErrorValue");
            this.Property(t => t.ErrorTranslation).HasColumnName("ErrorTranslation");
            this.Property(t => t.Language).HasColumnName("Language");
        }
    }
}
