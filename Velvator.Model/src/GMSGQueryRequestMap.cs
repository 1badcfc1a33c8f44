/*
 * Entity Framework configuration that stores GMSGQueryRequest in table GMSGQueryRequest, keyed by
 * a string RequestID of up to 25 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class GMSGQueryRequestMap : EntityTypeConfiguration<GMSGQueryRequest>
    {
        public GMSGQueryRequestMap()
        {
            // Primary Key
            HasKey(t => t.RequestID);

            // Properties
            Property(t => t.RequestID)
                .IsRequired()
                .HasMaxLength(25);

            Property(t => t.RequesterTIN)
                .IsRequired()
                .HasMaxLength(17);

            Property(t => t.RequesterRole)
                .IsRequired()
                .HasMaxLength(10);

            // StatusID is limited to three characters and EmpID, next, to thirteen. All five
            // string properties configured here are required.
            Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // Table & Column Mappings
            ToTable("GMSGQueryRequest");
            Property(t => t.RequestID).HasColumnName("RequestID");
            Property(t => t.RequesterTIN).HasColumnName("RequesterTIN");
            Property(t => t.RequesterRole).HasColumnName("RequesterRole");
            Property(t => t.StatusID).HasColumnName("StatusID");
            // StatusDT and ScenarioID get only column names. StatusDT is a non-nullable DateTime,
            // while the nullable ScenarioID yields a nullable column.
            Property(t => t.StatusDT).HasColumnName("StatusDT");
            Property(t => t.EmpID).HasColumnName("EmpID");
            Property(t => t.ScenarioID).HasColumnName("ScenarioID");
        }
    }
}
