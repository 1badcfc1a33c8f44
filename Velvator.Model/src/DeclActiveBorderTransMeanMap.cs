/*
 * Maps the active-border means of transport of a declaration, keyed by TMID; the four string
 * columns are optional, each with its own length limit.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclActiveBorderTransMeanMap : EntityTypeConfiguration<DeclActiveBorderTransMean>
    {
        public DeclActiveBorderTransMeanMap()
        {
            // Primary Key
            this.HasKey(t => t.TMID);

            // Properties
            this.Property(t => t.IDNo)
                .HasMaxLength(35);

            // Nationality is at most 2 characters; Declaration.TransportActiveBorder prints it
            // after IDNo, so IDNo X1 with Nationality AA prints as X1 AA.
            this.Property(t => t.Nationality)
                .HasMaxLength(2);

            this.Property(t => t.RefNo)
                .HasMaxLength(17);

            this.Property(t => t.COBorder)
                .HasMaxLength(8);

            // Table & Column Mappings
            this.ToTable("DeclActiveBorderTransMean");
            this.Property(t => t.TMID).HasColumnName("TMID");
            // DID and SequenceNumber are plain columns here; TransportActiveBorder orders the rows
            // by SequenceNumber.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            this.Property(t => t.TransportMeansType).HasColumnName("TransportMeansType");
            this.Property(t => t.IDNo).HasColumnName("IDNo");
            this.Property(t => t.Nationality).HasColumnName("Nationality");
            this.Property(t => t.RefNo).HasColumnName("RefNo");
            this.Property(t => t.COBorder).HasColumnName("COBorder");
        }
    }
}
