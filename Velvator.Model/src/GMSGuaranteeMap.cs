/*
 * Maps GMSGuarantee to the GMSGuarantee table with GRN as its key, sets length caps and required
 * flags for the string columns, and names each column. Its link to access codes is declared from
 * the other side, in GMSAccessCodeMap.
 */
#region

using System.Data.Entity.ModelConfiguration;

#endregion

namespace Velvator.Model
{
    public class GMSGuaranteeMap : EntityTypeConfiguration<GMSGuarantee>
    {
        public GMSGuaranteeMap()
        {
            // Primary Key
            HasKey(t => t.GRN);

            // Properties
            Property(t => t.GRN).IsRequired().HasMaxLength(24);
            // ACodePrim has the same 4-character cap as ACodePrim in GMSAccessCodeMap.
            Property(t => t.ACodePrim).IsRequired().HasMaxLength(4);
            // GType holds at most one character and GRegime at most two, and both are required.
            Property(t => t.GType).IsRequired().HasMaxLength(1);
            Property(t => t.GRegime).IsRequired().HasMaxLength(2);
            Property(t => t.COGuarantee).IsRequired().HasMaxLength(8);
            Property(t => t.Descr).HasMaxLength(100);
            Property(t => t.EmpID).IsRequired().HasMaxLength(13);

            // Table & Column Mappings
            ToTable("GMSGuarantee");
            Property(t => t.GRN).HasColumnName("GRN");
            Property(t => t.ACodePrim).HasColumnName("ACodePrim");
            Property(t => t.GType).HasColumnName("GType");
            Property(t => t.GRegime).HasColumnName("GRegime");
            Property(t => t.COGuarantee).HasColumnName("COGuarantee");
            Property(t => t.Descr).HasColumnName("Descr");
            // StatusID and StatusDT are value types in GMSGuarantee, so their columns are
            // non-nullable without an explicit IsRequired.
            Property(t => t.StatusID).HasColumnName("StatusID");
            Property(t => t.StatusDT).HasColumnName("StatusDT");
            Property(t => t.EmpID).HasColumnName("EmpID");
        }
    }
}
