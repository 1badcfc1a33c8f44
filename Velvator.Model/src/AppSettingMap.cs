/*
 * Entity Framework configuration that stores AppSetting in table AppSettings, keyed by a
 * ParameterID of up to six characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class AppSettingMap : EntityTypeConfiguration<AppSetting>
    {
        public AppSettingMap()
        {
            // Primary Key
            HasKey(t => t.ParameterID);

            // Properties
            Property(t => t.ParameterID)
                .IsRequired()
                .HasMaxLength(6);

            Property(t => t.ParamName)
                .IsRequired()
                .HasMaxLength(32);

            // ParamDescr is the only optional field here and holds at most 100 characters.
            Property(t => t.ParamDescr)
                .HasMaxLength(100);

            // ParamValue is required but has no length limit, so by convention EF gives it an
            // unbounded string column (nvarchar(max) on SQL Server).
            Property(t => t.ParamValue)
                .IsRequired();

            // ParamType holds at most two characters. No set of allowed values is enforced here.
            Property(t => t.ParamType)
                .IsRequired()
                .HasMaxLength(2);

            // Table & Column Mappings
            ToTable("AppSettings");
            Property(t => t.ParameterID).HasColumnName("ParameterID");
            Property(t => t.ParamName).HasColumnName("ParamName");
            Property(t => t.ParamDescr).HasColumnName("ParamDescr");
            Property(t => t.ParamValue).HasColumnName("ParamValue");
            Property(t => t.ParamType).HasColumnName("ParamType");
        }
    }
}
