/*
 * Entity Framework fluent configuration for NCTSMessage. It sets MessageID as the key, adds length
 * and required rules on string properties, and maps the entity to the NCTSMessage table with
 * explicit column names.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using Velvator.Model;

namespace Velvator.Model
{
    public class NCTSMessageMap
        : EntityTypeConfiguration<NCTSMessage>

    {
        /// <summary>
        /// The rules take effect only once an instance is added to the model builder's
        /// configurations; constructing it alone does nothing.
        /// </summary>
        public NCTSMessageMap()
        {
            // Primary Key
            this.HasKey(t => t.MessageID);

            // Properties
            this.Property(t => t.OperationType)
                .HasMaxLength(24);

            // With HasMaxLength, Entity Framework's save-time validation, when enabled, rejects
            // longer strings. For example, a Version of 11 characters fails against the limit of
            // 10.
            this.Property(t => t.Version)
                .HasMaxLength(10);

            this.Property(t => t.Domain)
                .HasMaxLength(20);

            // IsRequired makes MessageType, EmpID and MessageSource non-nullable columns, so a
            // null value fails validation on save. EmpID is capped at 13 characters and
            // MessageSource at 2.
            this.Property(t => t.MessageType)
                .IsRequired()
                .HasMaxLength(30);

            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            this.Property(t => t.MessageSource)
                .IsRequired()
                .HasMaxLength(2);

            this.Property(t => t.ACRequestID)
                .HasMaxLength(25);

            this.Property(t => t.GQRequestID)
                .HasMaxLength(25);

            // Table & Column Mappings
            this.ToTable("NCTSMessage");
            this.Property(t => t.MessageID).HasColumnName("MessageID");
            this.Property(t => t.OperationType).HasColumnName("OperationType");
            // UniqueID, MessageStatus, StatusDT, DID, DAID, NAIID and MessageIdentifier get a
            // column name but no length or required rule here.
            this.Property(t => t.UniqueID).HasColumnName("UniqueID");
            this.Property(t => t.Version).HasColumnName("Version");
            this.Property(t => t.Domain).HasColumnName("Domain");
            this.Property(t => t.MessageType).HasColumnName("MessageType");
            this.Property(t => t.MessageStatus).HasColumnName("MessageStatus");
            this.Property(t => t.StatusDT).HasColumnName("StatusDT");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.DAID).HasColumnName("DAID");
            this.Property(t => t.NAIID).HasColumnName("NAIID");
            this.Property(t => t.ACRequestID).HasColumnName("ACRequestID");
            this.Property(t => t.GQRequestID).HasColumnName("GQRequestID");
            this.Property(t => t.MessageIdentifier).HasColumnName("MessageIdentifier");
            this.Property(t => t.MessageSource).HasColumnName("MessageSource");
        }
    }
}
