/*
 * Maps the vDeclarationDTO class onto the "vDeclaration" table with the Entity Framework 6 fluent
 * API. The constructor records every rule, so they take effect wherever this configuration is
 * added to a model. First it declares a composite key and the column facets: which columns are
 * required, how long strings may be, and which values the database produces. It then binds each
 * property to a column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class vDeclarationDTOMap : EntityTypeConfiguration<vDeclarationDTO>
    {

        /// <summary>
        /// The key combines eleven properties, from DID through PrincipalName. EF treats two rows
        /// as the same entity only when all eleven values match, so changing any one of them turns
        /// a row into a different entity rather than an edit. DID is marked as not
        /// database-generated, so EF expects the code to supply its value on insert.
        /// </summary>
        public vDeclarationDTOMap()
        {
            // Primary Key
            this.HasKey(t => new { t.DID, t.OUID,t.LRN, t.DeclDate, t.StatusID, t.FallBack,t.DeclType , t.Security,t.TotalItems,t.TotalPack,t.PrincipalName });

            // Properties
            this.Property(t => t.DID)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // IsRequired makes a null value fail EF validation, and HasMaxLength caps the string
            // length that validation accepts. For example, an OUID of four characters exceeds the
            // limit of 3 and is rejected when saving, before any SQL is sent.
            this.Property(t => t.OUID)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.PositionMark)
                .HasMaxLength(24);

            this.Property(t => t.LRN)
                .IsRequired()
                .HasMaxLength(22);

            this.Property(t => t.MRN)
                .HasMaxLength(18);

            this.Property(t => t.Descr)
                .HasMaxLength(200);

            this.Property(t => t.StatusID)
                .IsRequired()
                .HasMaxLength(3);

            this.Property(t => t.DeclType)
                .IsRequired()
                .HasMaxLength(9);

            this.Property(t => t.SimplProcID)
                .HasMaxLength(21);

            // Security, TotalItems and TotalPack are marked Computed. EF never writes them on
            // insert or update, and it reads them back from the database after saving. They are
            // still key parts, so their key value exists only once the database has filled them.
            this.Property(t => t.Security)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed);

            this.Property(t => t.TotalItems)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed);

            this.Property(t => t.TotalPack)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed);

            this.Property(t => t.CountryDispatch)
                .HasMaxLength(2);

            this.Property(t => t.CountryDest)
                .HasMaxLength(2);

            this.Property(t => t.PrincipalName)
                .IsRequired()
                .HasMaxLength(35);

            this.Property(t => t.ConsigneeName)
                .HasMaxLength(35);

            this.Property(t => t.ConsignorName)
                .HasMaxLength(35);

            this.Property(t => t.IdentMeanDept)
                .HasMaxLength(50);

            this.Property(t => t.StatusDescr)
                .HasMaxLength(150);

            // Table & Column Mappings
            this.ToTable("vDeclaration");
            // Each column name here matches its property name. Renaming a property therefore keeps
            // the old column, and only the string needs editing if the column itself is renamed.
            this.Property(t => t.DID).HasColumnName("DID");
            this.Property(t => t.OUID).HasColumnName("OUID");

            this.Property(t => t.PositionMark).HasColumnName("PositionMark");
            this.Property(t => t.LRN).HasColumnName("LRN");
            // LRNNo, DeclDate, the date and timestamp fields, TotalGrossMass and the status flags
            // get no length or required rule above. Whether they may be null depends only on their
            // property types.
            this.Property(t => t.LRNNo).HasColumnName("LRNNo");
            this.Property(t => t.MRN).HasColumnName("MRN");
            this.Property(t => t.Descr).HasColumnName("Descr");
            this.Property(t => t.DeclDate).HasColumnName("DeclDate");
            this.Property(t => t.StatusID).HasColumnName("StatusID");
            this.Property(t => t.FallBack).HasColumnName("FallBack");
            this.Property(t => t.AcceptDT).HasColumnName("AcceptDT");
            this.Property(t => t.IssueDT).HasColumnName("IssueDT");
            this.Property(t => t.WriteOffDate).HasColumnName("WriteOffDate");
            this.Property(t => t.AmendmentDT).HasColumnName("AmendmentDT");
            this.Property(t => t.DeclType).HasColumnName("DeclType");
            this.Property(t => t.SimplProcDept).HasColumnName("SimplProcDept");
            this.Property(t => t.SimplProcID).HasColumnName("SimplProcID");
            this.Property(t => t.Security).HasColumnName("Security");
            this.Property(t => t.TotalItems).HasColumnName("TotalItems");
            this.Property(t => t.TotalPack).HasColumnName("TotalPack");
            this.Property(t => t.TotalGrossMass).HasColumnName("TotalGrossMass");
            this.Property(t => t.CountryDispatch).HasColumnName("CountryDispatch");
            this.Property(t => t.CountryDest).HasColumnName("CountryDest");
            this.Property(t => t.PrincipalName).HasColumnName("PrincipalName");
            this.Property(t => t.ConsigneeName).HasColumnName("ConsigneeName");
            this.Property(t => t.ConsignorName).HasColumnName("ConsignorName");
            this.Property(t => t.IdentMeanDept).HasColumnName("IdentMeanDept");
            this.Property(t => t.CancelTS).HasColumnName("CancelTS");
            this.Property(t => t.RgstTS).HasColumnName("RgstTS");
            this.Property(t => t.DiscrpDT).HasColumnName("DiscrpDT");
            this.Property(t => t.MessageStatusID).HasColumnName("MessageStatusID");
            this.Property(t => t.StatusDescr).HasColumnName("StatusDescr");
            this.Property(t => t.LPSStatus).HasColumnName("LPSStatus");
            this.Property(t => t.IsRegistered).HasColumnName("IsRegistered");
        }
    }
}
