/*
 * Maps DocRule to the DocRules table with a composite key of RuleCode and RuleDomain, so one rule
 * code may appear once in each domain.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class DocRuleMap : EntityTypeConfiguration<DocRule>
    {
        public DocRuleMap()
        {
            // Primary Key
            this.HasKey(t => new { t.RuleCode, t.RuleDomain });

            // Properties
            this.Property(t => t.RuleCode)
                .IsRequired();

            this.Property(t => t.RuleDomain)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("DocRules");
            this.Property(t => t.RuleCode).HasColumnName("RuleCode");
            this.Property(t => t.RuleDomain).HasColumnName("RuleDomain");
            this.Property(t => t.RuleDescrOrig).HasColumnName("RuleDescrOrig");
            this.Property(t => t.RuleDescr).HasColumnName("RuleDescr");
        }
    }
}
