/*
 * Maps DAAuthorisation rows, keyed by DAAID, with a required RefNo of at most 35 characters and an
 * optional AuthType of at most 3.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DAAuthorisationMap : EntityTypeConfiguration<DAAuthorisation>
    {
        public DAAuthorisationMap()
        {
            // Primary Key
            this.HasKey(t => t.DAAID);

            // Properties
            this.Property(t => t.AuthType)
                .HasMaxLength(3);

            // HasMaxLength sets the column length and makes longer values invalid for Entity
            // Framework.
            this.Property(t => t.RefNo)
                .IsRequired()
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("DAAuthorisation");
            this.Property(t => t.DAAID).HasColumnName("DAAID");
            // DAID and SequenceNumber are plain columns here; this map configures no relationship
            // for DAID.
            this.Property(t => t.DAID).HasColumnName("DAID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.AuthType).HasColumnName("AuthType");
            this.Property(t => t.RefNo).HasColumnName("RefNo");
        }
    }
}
