/*
 * Keeps a shared, lazily created registry of DeclArrivalVM items that callers reach through
 * Current. Items are added without duplicates, can be removed, are found by DAID, and their DAIDs
 * can be listed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;

namespace Velvator.ViewModels
{
    public class DeclarationArrivalTracer
    {
		#region Singleton Constructor

		private static DeclarationArrivalTracer _tracer;

		public static DeclarationArrivalTracer Current
		{
			get
			{
				// The instance is created on first access and reused afterwards.
				if (_tracer == null)
					_tracer = new DeclarationArrivalTracer();
				return _tracer;
			}
		}

		#endregion Singleton Constructor

		public DeclarationArrivalTracer()
		{
			ActiveDeclarations = new ObservableCollection<DeclArrivalVM>();
		}

		public void Add(DeclArrivalVM item)
		{
			// Equality check means adding the same item twice leaves one entry.
			if (!ActiveDeclarations.Contains(item))
			{
				ActiveDeclarations.Add(item);
			}
		}
		public void Remove(DeclArrivalVM item)
		{
			if (ActiveDeclarations.Contains(item))
			{
				ActiveDeclarations.Remove(item);
			}
		}

		public DeclArrivalVM Get(int daid)
		{
			// Returns the first match, or null when no item has that DAID.
			var item = ActiveDeclarations.FirstOrDefault(i => i.DAID == daid);
			return item;
		}

		public List<int> GetActiveIDs()
		{
			// Builds a new list in collection order, so changing it leaves the registry untouched;
			// empty registry gives an empty list.
			var result = ActiveDeclarations.Select(d => d.DAID).ToList();
			return result;
		}

		protected ObservableCollection<DeclArrivalVM> ActiveDeclarations { get; set; }

	}
}
