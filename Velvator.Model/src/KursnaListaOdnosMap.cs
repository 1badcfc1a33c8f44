/*
 * Maps the exchange-rate line KursnaListaOdnos to the KursnaListaOdnos table for Entity Framework
 * 6, keyed by KursnaListaOdnosID, with Valuta required and limited to three characters.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class KursnaListaOdnosMap : EntityTypeConfiguration<KursnaListaOdnos>
    {
        public KursnaListaOdnosMap()
        {
            // Primary Key
            this.HasKey(t => t.KursnaListaOdnosID);

            // Properties
            this.Property(t => t.Valuta)
                .IsRequired()
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("KursnaListaOdnos");
            // An int single-column key is store-generated by EF6 convention, so a new row holds 0
            // until SaveChanges assigns its ID; Kurs is a nullable decimal, so a rate may be
            // stored as null.
            this.Property(t => t.KursnaListaOdnosID).HasColumnName("KursnaListaOdnosID");
            this.Property(t => t.KursnaListaID).HasColumnName("KursnaListaID");
            this.Property(t => t.Valuta).HasColumnName("Valuta");
            this.Property(t => t.Kurs).HasColumnName("Kurs");
        }
    }
}
