/*
 * Tells Entity Framework how GMSAccessCode objects are stored in the GMSAccessCode table. ACID is
 * the key, each string column gets a length cap and a required flag, and every column is named.
 * Each access code is tied to one GMSACRequest through RequestID and to one GMSGuarantee through
 * GRN, and both owners list it in their GMSAccessCodes collections.
 */
#region

using System.Data.Entity.ModelConfiguration;

#endregion

namespace Velvator.Model
{
    public class GMSAccessCodeMap : EntityTypeConfiguration<GMSAccessCode>
    {
        public GMSAccessCodeMap()
        {
            // Primary Key
            HasKey(t => t.ACID);

            // Properties
            Property(t => t.AccessCode).IsRequired().HasMaxLength(4);
            // GRN is required and capped at 24 characters, the same cap as the GMSGuarantee key it
            // refers to.
            Property(t => t.GRN).IsRequired().HasMaxLength(24);
            Property(t => t.ACodePrim).IsRequired().HasMaxLength(4);
            Property(t => t.OUID).HasMaxLength(3);
            Property(t => t.Descr).HasMaxLength(100);
            Property(t => t.EmpID).IsRequired().HasMaxLength(13);
            Property(t => t.IRCode).HasMaxLength(3);
            Property(t => t.RequestID).IsRequired().HasMaxLength(25);

            // Table & Column Mappings
            ToTable("GMSAccessCode");
            Property(t => t.AccessCode).HasColumnName("AccessCode");
            Property(t => t.GRN).HasColumnName("GRN");
            Property(t => t.ACodePrim).HasColumnName("ACodePrim");
            Property(t => t.OUID).HasColumnName("OUID");
            Property(t => t.Descr).HasColumnName("Descr");
            // ACodeDT and StatusID get only a column name, with no length or required setting.
            Property(t => t.ACodeDT).HasColumnName("ACodeDT");
            Property(t => t.EmpID).HasColumnName("EmpID");
            Property(t => t.StatusID).HasColumnName("StatusID");
            Property(t => t.IRCode).HasColumnName("IRCode");
            Property(t => t.RequestID).HasColumnName("RequestID");
            Property(t => t.ACID).HasColumnName("ACID");

            // Relationships
            HasRequired(t => t.GMSACRequest)
                .WithMany(t => t.GMSAccessCodes)
                .HasForeignKey(d => d.RequestID);
            // Because HasRequired is used, an access code cannot be saved without a guarantee for
            // its GRN.
            HasRequired(t => t.GMSGuarantee)
                .WithMany(t => t.GMSAccessCodes)
                .HasForeignKey(d => d.GRN);

        }
    }
}
