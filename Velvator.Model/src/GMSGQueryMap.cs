/*
 * Entity Framework configuration that stores GMSGQuery in table GMSGQuery, with QueryID as key and
 * length limits on its string columns.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class GMSGQueryMap : EntityTypeConfiguration<GMSGQuery>
    {
        public GMSGQueryMap()
        {
            // Primary Key
            HasKey(t => t.QueryID);

            // Properties
            Property(t => t.RequestID)
                .IsRequired()
                .HasMaxLength(25);

            // RequestID above allows 25 characters, the same limit GMSGQueryRequestMap sets for
            // GMSGQueryRequest.RequestID. GRN allows 24.
            Property(t => t.GRN)
                .IsRequired()
                .HasMaxLength(24);

            Property(t => t.AccessCode)
                .IsRequired()
                .HasMaxLength(4);

            // PrincipalTIN is the only optional string here and allows up to 17 characters, like
            // RequesterTIN. QueryType, QueryFrom and QueryTo are value types and so always have a
            // value.
            Property(t => t.PrincipalTIN)
                .HasMaxLength(17);

            // Table & Column Mappings
            ToTable("GMSGQuery");
            Property(t => t.QueryID).HasColumnName("QueryID");
            Property(t => t.RequestID).HasColumnName("RequestID");
            Property(t => t.GRN).HasColumnName("GRN");
            Property(t => t.AccessCode).HasColumnName("AccessCode");
            Property(t => t.QueryType).HasColumnName("QueryType");
            Property(t => t.QueryFrom).HasColumnName("QueryFrom");
            Property(t => t.QueryTo).HasColumnName("QueryTo");
            Property(t => t.PrincipalTIN).HasColumnName("PrincipalTIN");
        }
    }
}
