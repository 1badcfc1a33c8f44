/*
 * Maps DeclNonArrivalRequest rows keyed by DecID; only DeclStatusID has a constraint, a length of
 * at most 3, and every other column keeps Entity Framework's defaults for its property type.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DeclNonArrivalRequestMap : EntityTypeConfiguration<DeclNonArrivalRequest>
    {
        public DeclNonArrivalRequestMap()
        {
            // Primary Key
            this.HasKey(t => t.DecID);

            // Properties
            this.Property(t => t.DeclStatusID)
                .HasMaxLength(3);

            // Table & Column Mappings
            this.ToTable("DeclNonArrivalRequest");
            this.Property(t => t.DecID).HasColumnName("DecID");
            // DID ties the request to a declaration by value; no relationship is configured here,
            // so this map does not limit the number of requests per DID.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.CDate).HasColumnName("CDate");
            this.Property(t => t.Verdict).HasColumnName("Verdict");
            this.Property(t => t.Justification).HasColumnName("Justification");
            this.Property(t => t.Instructions).HasColumnName("Instructions");
            this.Property(t => t.DeclStatusID).HasColumnName("DeclStatusID");
            this.Property(t => t.RequestDate).HasColumnName("RequestDate");
            this.Property(t => t.DateLimitResponse).HasColumnName("DateLimitResponse");
        }
    }
}
