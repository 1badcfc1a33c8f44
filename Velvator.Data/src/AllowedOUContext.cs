/*
 * Entity Framework context for AllowedOU rows; AllowedOUMap supplies their mapping when the model
 * is built.
 */
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{
	public class AllowedOUContext : BaseContext<AllowedOUContext>
	{
		public DbSet<AllowedOU> AllowedOUs { get; set; }

		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			modelBuilder.Configurations.Add(new AllowedOUMap());
		}
	}
}
