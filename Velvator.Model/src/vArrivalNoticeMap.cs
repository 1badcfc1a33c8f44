/*
 * Configures the Entity Framework Code First mapping of vArrivalNotice onto the vArrivalNotice
 * table: a composite key, required flags and maximum string lengths, then one column name per
 * property. All settings are made in the constructor and take effect when an instance is added to
 * a DbModelBuilder's configurations. The required and length settings drive EF validation on
 * SaveChanges and the column sizes of any generated schema.
 */
namespace Velvator.Model
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;
    using System.Data.Entity.Spatial;

    public class vArrivalNoticeMap : EntityTypeConfiguration<vArrivalNotice>
    {
        /// <summary>
        /// The key spans eight columns, so two rows count as the same entity only when DAID, MRN,
        /// StatusID, the three timestamps, EmpID and EmpName all match; DID is mapped but is not
        /// part of the key. DAID is marked as not generated by the database, so its value must be
        /// set before insert.
        /// </summary>
        public vArrivalNoticeMap()
        {
            // Primary Key
            this.HasKey(t => new { t.DAID, t.MRN, t.StatusID, t.StatusDT, t.CreateDT, t.UpdateDT, t.EmpID, t.EmpName });

            // Properties
            this.Property(t => t.DAID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Required strings are rejected at validation when null, and their length is checked
            // as well: an 18-character MRN passes, while a 19-character one fails.
            this.Property(t => t.MRN)
                .IsRequired()
                .HasMaxLength(18);

            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.EmpID)
                .IsRequired()
                .HasMaxLength(13);

            this.Property(t => t.EmpName)
                .IsRequired()
                .HasMaxLength(81);

            // The strings from here down are optional: they accept null and are limited only in
            // length, for example Remark up to 500 characters.
            this.Property(t => t.Descr)
                .HasMaxLength(200);

            this.Property(t => t.Remark)
                .HasMaxLength(500);

            this.Property(t => t.LocationType)
                .HasMaxLength(1);

            this.Property(t => t.LocationID)
                .HasMaxLength(1);

            this.Property(t => t.LocationAuthNo)
                .HasMaxLength(35);

            this.Property(t => t.LocationAdditID)
                .HasMaxLength(4);

            this.Property(t => t.LocationUNCode)
                .HasMaxLength(17);

            this.Property(t => t.CODeparture)
                .HasMaxLength(8);

            this.Property(t => t.SimpProcID)
                .HasMaxLength(20);

            this.Property(t => t.CODestinationActual)
                .HasMaxLength(8);

            this.Property(t => t.TraderID)
                .HasMaxLength(17);

            this.Property(t => t.IdentityMeansArrival)
                .HasMaxLength(35);

            // Table & Column Mappings
            this.ToTable("vArrivalNotice");
            // Each property maps to a column of the same name, so if a property is renamed, its
            // column string must keep the database's name. Properties with no settings above, such
            // as DID, ArrNotificationDate and MessageStatusID, get only this column mapping.
            this.Property(t => t.DAID).HasColumnName("DAID");
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.MRN).HasColumnName("MRN");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.StatusDT).HasColumnName("StatusDT");
            this.Property(t => t.CreateDT).HasColumnName("CreateDT");
            this.Property(t => t.UpdateDT).HasColumnName("UpdateDT");
            this.Property(t => t.EmpID).HasColumnName("EmpID");
            this.Property(t => t.EmpName).HasColumnName("EmpName");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.Remark).HasColumnName("Remark");
            this.Property(t => t.LocationType).HasColumnName("LocationType");
            this.Property(t => t.LocationID).HasColumnName("LocationID");
            this.Property(t => t.LocationAuthNo).HasColumnName("LocationAuthNo");
            this.Property(t => t.LocationAdditID).HasColumnName("LocationAdditID");
            this.Property(t => t.LocationUNCode).HasColumnName("LocationUNCode");
            this.Property(t => t.CODeparture).HasColumnName("CODeparture");
            // SimplifideProcedure and Incindent have the same spelling in the property and the
            // column string, which must stay as it is to match the table.
            this.Property(t => t.SimplifideProcedure).HasColumnName("SimplifideProcedure");
            this.Property(t => t.SimpProcID).HasColumnName("SimpProcID");
            this.Property(t => t.ArrNotificationDate).HasColumnName("ArrNotificationDate");
            this.Property(t => t.Incindent).HasColumnName("Incindent");
            this.Property(t => t.CODestinationActual).HasColumnName("CODestinationActual");
            this.Property(t => t.TraderID).HasColumnName("TraderID");
            this.Property(t => t.MessageStatusID).HasColumnName("MessageStatusID");
            this.Property(t => t.IdentityMeansArrival).HasColumnName("IdentityMeansArrival");
        }
    }
}
