/*
 * Entity Framework context for BlackList rows; BlackListMap supplies their mapping when the model
 * is built.
 */
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{
	public class BlackListContext : BaseContext<BlackListContext>
	{
		public DbSet<BlackList> BlackLists { get; set; }

		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			modelBuilder.Configurations.Add(new BlackListMap());
		}
	}
}
