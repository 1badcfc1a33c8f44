/*
 * Tells Entity Framework how DeclarationStatus maps to the DeclarationStatus table: StatusID is
 * the required key of at most three characters, and Descr is a required column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclarationStatusMap : EntityTypeConfiguration<DeclarationStatus>
    {
        public DeclarationStatusMap()
        {
            // Primary Key
            this.HasKey(t => t.StatusID);

            // Properties
            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            // Descr must be set, because a null description fails validation when the entity is
            // saved.
            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("DeclarationStatus");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
