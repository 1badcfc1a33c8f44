/*
 * Tells Entity Framework how to map vDeclaration onto the vDeclaration object. Each row is
 * identified by a twelve-property composite key rather than by DID alone. The configuration sets
 * which values the database generates, which strings are required, and length caps that are
 * checked on save. The final block binds each property to a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class vDeclarationMap : EntityTypeConfiguration<vDeclaration>
    {
        /// <summary>
        /// The key below combines twelve properties, so Entity Framework treats two rows as the
        /// same entity only when all twelve values match. Changing any one of them gives a
        /// different identity, and every key member is treated as required.
        /// </summary>
        public vDeclarationMap()
        {
            // Primary Key
            this.HasKey(t => new { t.DID, t.OUID, t.LRN, t.LRNNo, t.DeclDate, t.StatusID, t.FallBack, t.DeclarationType, t.SimplProcDept, t.Security, t.IsRegistered, t.LPSStatus });

            // Properties
            this.Property(t => t.DID)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity);

            // OUID, LRN, StatusID and DeclarationType are key members, which IsRequired agrees
            // with. Their caps of 3, 22, 3 and 5 characters reject longer values at save time.
            this.Property(t => t.OUID)
                .IsRequired()
                .HasMaxLength(3);
            
            // PositionMark, like MRN, Descr, SimplProcID and the name and reference fields below,
            // is optional and only length-limited. For example, null passes, but a 25-character
            // value here fails validation.
            this.Property(t => t.PositionMark)
                .HasMaxLength(24);
            
            this.Property(t => t.LRN)
                .IsRequired()
                .HasMaxLength(22);

            // LRNNo, Security and LPSStatus are key members set to DatabaseGeneratedOption.None,
            // so Entity Framework sends the application's values on insert. DID, marked Identity
            // above, is instead left to the database and read back after the insert.
            this.Property(t => t.LRNNo)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            this.Property(t => t.MRN)
                .HasMaxLength(18);
            
            this.Property(t => t.Descr)
                .HasMaxLength(200);
            
            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.DeclarationType)
                .IsRequired()
                .HasMaxLength(5);
            
            // SimplProcID is optional, while SimplProcDept, which gets no rule here, is still part
            // of the key.
            this.Property(t => t.SimplProcID)
                .HasMaxLength(21);

            this.Property(t => t.Security)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // CountryDispatch allows at most two characters, so a longer code fails validation on
            // save.
            this.Property(t => t.CountryDispatch)
                .HasMaxLength(2);
            
            this.Property(t => t.HolderName)
                .HasMaxLength(70);
            
            this.Property(t => t.ConsigneeName)
                .HasMaxLength(35);
            
            this.Property(t => t.ConsignorName)
                .HasMaxLength(35);
            
            this.Property(t => t.RefDocNo)
                .HasMaxLength(24);
            
            this.Property(t => t.StatusDescr)
                .HasMaxLength(150);

            this.Property(t => t.LPSStatus)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("vDeclaration");
            // Each column name equals its property name, which keeps the names fixed if a property
            // is renamed. Columns such as AcceptDT, TotalGrossMass or IdentMeanDept get only this
            // name binding and no other rule.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.OUID).HasColumnName("OUID");
            this.Property(t => t.PositionMark).HasColumnName("PositionMark");
            this.Property(t => t.LRN).HasColumnName("LRN");
            this.Property(t => t.LRNNo).HasColumnName("LRNNo");
            this.Property(t => t.MRN).HasColumnName("MRN");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.DeclDate).HasColumnName("DeclDate");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.FallBack).HasColumnName("FallBack");
            this.Property(t => t.AcceptDT).HasColumnName("AcceptDT");
            this.Property(t => t.ReleaseDT).HasColumnName("ReleaseDT");
            this.Property(t => t.DateLimit).HasColumnName("DateLimit");
            this.Property(t => t.WriteOffDate).HasColumnName("WriteOffDate");
            this.Property(t => t.AmendmentDT).HasColumnName("AmendmentDT");
            this.Property(t => t.DeclarationType).HasColumnName("DeclarationType");
            this.Property(t => t.SimplProcDept).HasColumnName("SimplProcDept");
            this.Property(t => t.SimplProcID).HasColumnName("SimplProcID");
            this.Property(t => t.Security).HasColumnName("Security");
            this.Property(t => t.TotalGrossMass).HasColumnName("TotalGrossMass");
            this.Property(t => t.EstCustDebt).HasColumnName("EstCustDebt");
            this.Property(t => t.CountryDispatch).HasColumnName("CountryDispatch");
            this.Property(t => t.HolderName).HasColumnName("HolderName");
            this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
            this.Property(t => t.ConsignorName).HasColumnName("ConsignorName");
            this.Property(t => t.RefDocNo).HasColumnName("RefDocNo");
            this.Property(t => t.CancelTS).HasColumnName("CancelTS");
            this.Property(t => t.RgstTS).HasColumnName("RgstTS");
            this.Property(t => t.DiscrpDT).HasColumnName("DiscrpDT");
            this.Property(t => t.IsRegistered).HasColumnName("IsRegistered");
            this.Property(t => t.MessageStatusID).HasColumnName("MessageStatusID");
            this.Property(t => t.StatusDescr).HasColumnName("StatusDescr");
            this.Property(t => t.LPSStatus).HasColumnName("LPSStatus");
            this.Property(t => t.IdentMeanDept).HasColumnName("IdentMeanDept");
            
        }
    }
}
