/*
 * Wraps one BlackList context for editing: load rows, add or remove entries, and save pending
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{
	public class BlackListRepository : IDisposable
	{
		public IQueryable<BlackList> BlackLists { get { return _context.BlackLists; } }

		public ObservableCollection<BlackList> GetBlackList()
		{
			_context.BlackLists.Load();
			// Local stays in sync with later adds and removes.
			return _context.BlackLists.Local;
		}

		public BlackList CreateBlackList()
		{
			var x = new BlackList();
			_context.BlackLists.Add(x);
			return x;
		}

		public void DeleteBlackList(BlackList blackList)
		{
			_context.BlackLists.Remove(blackList);
			// Deletes at once, also saving any other pending changes.
			_context.SaveChanges();
		}

		public void Save()
		{
			_context.SaveChanges();
		}

		private BlackListContext _context = new BlackListContext();

		public void Dispose()
		{
			_context.Dispose();
		}
	}
}
