/*
 * Maps DeclarationUnload onto the DeclarationUnload table with DUID as the key. MRN, EmpID and
 * StatusID are required strings with caps of 18, 13 and 3. The other string properties are
 * optional and length-capped. The column block then names each listed property explicitly,
 * including timestamps and flags that have no other rules.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public  class DeclarationUnloadMap : EntityTypeConfiguration<DeclarationUnload>
    {
        public DeclarationUnloadMap()
        {
            // Primary Key
            this.HasKey(t => t.DUID);

             // MRN must be present and at most 18 characters; an entity with a null MRN fails
             // validation on SaveChanges.
             this.Property(t => t.MRN)
                .IsRequired()
                .HasMaxLength(18);

            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            // StatusID is a required string of up to 3 characters, not a numeric value.
            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.Descr)
                .HasMaxLength(200);

            this.Property(t => t.ThingsToReport)
                .HasMaxLength(512);

            this.Property(t => t.CODestinationActual)
                .HasMaxLength(8);

            this.Property(t => t.TraderDestID)
                .HasMaxLength(17);

            // UnloadingRemark may be null; when it is set, a value of 351 or more characters fails
            // validation.
            this.Property(t => t.UnloadingRemark)
                .HasMaxLength(350);

            // Table & Column Mappings
            this.ToTable("DeclarationUnload");
            // DAID and DID get only column names; this class configures no relationships for them.
            this.Property(t => t.DUID).HasColumnName("DUID");
            this.Property(t => t.DAID).HasColumnName("DAID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.MRN).HasColumnName("MRN");
            // CreateDT, UpdateDT, StatusDT and the other non-string properties below get only
            // column names, so their nullability follows their CLR types.
            this.Property(t => t.CreateDT).HasColumnName("CreateDT");
            this.Property(t => t.UpdateDT).HasColumnName("UpdateDT");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.StatusDT).HasColumnName("StatusDT");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.ThingsToReport).HasColumnName("ThingsToReport");
            this.Property(t => t.TIRVoucherNumber).HasColumnName("TIRVoucherNumber");
            this.Property(t => t.TIRUnloadingCode).HasColumnName("TIRUnloadingCode");
            this.Property(t => t.CODestinationActual).HasColumnName("CODestinationActual");
            this.Property(t => t.TraderDestID).HasColumnName("TraderDestID");
            this.Property(t => t.UnloadDate).HasColumnName("UnloadDate");
            this.Property(t => t.UnloadConfirm).HasColumnName("UnloadConfirm");
            this.Property(t => t.UnloadingRemark).HasColumnName("UnloadingRemark");
            this.Property(t => t.UnloadingCompletion).HasColumnName("UnloadingCompletion");
            this.Property(t => t.TADDeliveryDateTime).HasColumnName("TADDeliveryDateTime");
            this.Property(t => t.SealsState).HasColumnName("SealsState");

        }
    }
}
