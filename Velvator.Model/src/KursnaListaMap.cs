/*
 * Maps KursnaLista to the KursnaLista table, keyed by KursnaListaID, with both dates optional.
 * Each KursnaListaOdnos is tied to one list through its own KursnaListaID.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class KursnaListaMap : EntityTypeConfiguration<KursnaLista>
    {
        public KursnaListaMap()
        {
            // Primary Key
            this.HasKey(t => t.KursnaListaID);

            // Table & Column Mappings
            this.ToTable("KursnaLista");
            this.Property(t => t.KursnaListaID).HasColumnName("KursnaListaID");
            // DatumOD and DatumDO are nullable, so a list may be stored without either date.
            this.Property(t => t.DatumOD).HasColumnName("DatumOD");
            this.Property(t => t.DatumDO).HasColumnName("DatumDO");

            // Relationships
            this.HasMany(t => t.KursnaListaOdnosi)
                .WithRequired()
                .HasForeignKey(t => t.KursnaListaID);
        }
    }
}
