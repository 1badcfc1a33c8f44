/*
 * Maps DeclDepartureTransport to its same-named table for Entity Framework, keyed on DTMID. IDNo
 * and Nationality are required, length-capped strings, and every property is bound to a column of
 * the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclDepartureTransportMap : EntityTypeConfiguration<DeclDepartureTransport>
    {
        public DeclDepartureTransportMap()
        {
            // Primary Key
            this.HasKey(t => t.DTMID);

            // Required plus a 35-character cap: the column is created non-nullable and 35 wide, so
            // a null or longer IDNo cannot be stored.
            this.Property(t => t.IDNo)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.Nationality)
                .IsRequired()
                .HasMaxLength(2);

            // Table & Column Mappings
            this.ToTable("DeclDepartureTransport");
            this.Property(t => t.DTMID).HasColumnName("DTMID");
            // DID is mapped only as a column; no navigation or foreign key is configured in this
            // class.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.TransportMeansType).HasColumnName("TransportMeansType");
            this.Property(t => t.IDNo).HasColumnName("IDNo");
            this.Property(t => t.Nationality).HasColumnName("Nationality");
        }
    }
}
