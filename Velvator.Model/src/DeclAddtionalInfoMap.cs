/*
 * Maps the DeclAddtionalInfo entity onto the DeclAddtionalInfo table for Entity Framework 6, with
 * AIID as the key, each property in a same-named column, and length limits on two string columns.
 */
using Velvator.Model;

namespace Velvator.Model
{
    /// <summary>
    /// Velvator.Model.DeclAddtionalInfoMap
    /// </summary>
    public class DeclAddtionalInfoMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<DeclAddtionalInfo>
    {
        public DeclAddtionalInfoMap()
        {
            // Primary Key
            HasKey(t => t.AIID);

            // Table & Column Mappings
            ToTable("DeclAddtionalInfo");
            Property(t => t.AIID).HasColumnName("AIID");
            Property(t => t.DID).HasColumnName("DID");
            Property(t => t.SequenceNumber).HasColumnName("SequenceNumber");
            // Required, so EF validation rejects a null InfoCode on save.
            Property(t => t.InfoCode).IsRequired().HasColumnName("InfoCode").HasMaxLength(5);
            Property(t => t.InfoText).HasColumnName("InfoText").HasMaxLength(512);
        }
    }
}
