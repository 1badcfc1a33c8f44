/*
 * Maps vGMSGQueryRequest to the table or view of the same name with a six-column composite key,
 * length caps and column names, and declares no relationships.
 */
#region

using System.Data.Entity.ModelConfiguration;

#endregion

namespace Velvator.Model
{
    public class vGMSGQueryRequestMap : EntityTypeConfiguration<vGMSGQueryRequest>
    {
        /// <summary>
        /// Entity Framework treats two rows as the same entity only when all six key parts match.
        /// So rows for one RequestID that differ in status, time or employee load as separate
        /// objects. StatusDT is the only key part that is not a string.
        /// </summary>
        public vGMSGQueryRequestMap()
        {
            // Primary Key
            HasKey(t => new { t.RequestID, t.RequesterTIN, t.RequesterRole, t.StatusID, t.StatusDT, t.EmpID });

            // Properties
            Property(t => t.RequestID).IsRequired().HasMaxLength(25);
            Property(t => t.RequesterTIN).IsRequired().HasMaxLength(17);
            Property(t => t.RequesterRole).IsRequired().HasMaxLength(10);
            Property(t => t.StatusID).IsRequired().HasMaxLength(3);
            Property(t => t.EmpID).IsRequired().HasMaxLength(13);
            // EmpName and GRN are optional, while ScenarioID and QueryType get only column names.
            Property(t => t.EmpName).HasMaxLength(41);
            Property(t => t.GRN).HasMaxLength(24);

            // Table & Column Mappings
            ToTable("vGMSGQueryRequest");
            Property(t => t.RequestID).HasColumnName("RequestID");
            Property(t => t.RequesterTIN).HasColumnName("RequesterTIN");
            Property(t => t.RequesterRole).HasColumnName("RequesterRole");
            Property(t => t.StatusID).HasColumnName("StatusID");
            Property(t => t.StatusDT).HasColumnName("StatusDT");
            Property(t => t.EmpID).HasColumnName("EmpID");
            Property(t => t.EmpName).HasColumnName("EmpName");
            Property(t => t.ScenarioID).HasColumnName("ScenarioID");
            Property(t => t.GRN).HasColumnName("GRN");
            Property(t => t.QueryType).HasColumnName("QueryType");
        }
    }
}
