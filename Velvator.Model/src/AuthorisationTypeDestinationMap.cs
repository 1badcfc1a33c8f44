/*
 * Configures Entity Framework for the AuthorisationTypeDestination code list in the same shape as
 * the departure list: key Code, required Descr, table named after the class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class AuthorisationTypeDestinationMap : EntityTypeConfiguration<AuthorisationTypeDestination>
    {
        public AuthorisationTypeDestinationMap()
        {
            // Primary Key
            this.HasKey(t => t.Code);

            // Properties
            this.Property(t => t.Code)
                .IsRequired();

            // Both properties are required, so a code row without a description is invalid in the
            // model.
            this.Property(t => t.Descr)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("AuthorisationTypeDestination");
            this.Property(t => t.Code).HasColumnName("Code");
            this.Property(t => t.Descr).HasColumnName("Descr");
        }
    }
}
