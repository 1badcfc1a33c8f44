/*
 * Gives callers a queryable AllowedOU set backed by a context it owns and releases on Dispose.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{
	public class AllowedOURepository : IDisposable
	{
		/// <summary>
		/// Queries run lazily, so enumerate them before Dispose.
		/// </summary>
		public IQueryable<AllowedOU> AllowedOUs { get { return _context.AllowedOUs; } }

		private AllowedOUContext _context = new AllowedOUContext();

		public void Dispose()
		{
			_context.Dispose();
		}
	}
}
