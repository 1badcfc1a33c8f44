/*
 * Keeps one shared collection of the declaration view models that are currently active, created on
 * first access through Current. Add and Remove check Contains first, so an item is never stored
 * twice and removing an absent item does nothing. Get looks up an entry by its declaration's DID,
 * and GetActiveIDs copies those IDs into a new list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using Microsoft.Practices.Prism.Events;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    public class DeclarationTracer
    {
        private static DeclarationTracer _tracer;
        private ObservableCollection<TDeclarationVM> _ActiveDeclarations;

        protected ObservableCollection<TDeclarationVM> ActiveDeclarations
        {
            get { return _ActiveDeclarations; }
            set { _ActiveDeclarations = value; }
        }

        public static DeclarationTracer Current
        {
            get
            {
                if (_tracer == null)
                    _tracer = new DeclarationTracer();

                return _tracer;
            }
        }

        /// <summary>
        /// The constructor is public, so an instance built directly has its own collection,
        /// separate from the one behind Current.
        /// </summary>
        public DeclarationTracer()
        {
            ActiveDeclarations = new ObservableCollection<TDeclarationVM>();
        }

        public void Add(TDeclarationVM item)
        {
            if (!ActiveDeclarations.Contains(item))
            {
                ActiveDeclarations.Add(item);
            }
        }

        public void Remove(TDeclarationVM item)
        {
            if (ActiveDeclarations.Contains(item))
            {
                ActiveDeclarations.Remove(item);
            }
        }

        public TDeclarationVM Get(int did)
        {
            // Returns null when no entry has the given DID; if several share it, the first in
            // insertion order wins.
            var item = (from i in ActiveDeclarations
                        where i.TDeclaration.DID == did
                        select i).FirstOrDefault();

            return item;
        }

        public List<int> GetActiveIDs()
        {
            return ActiveDeclarations.Select(d => d.TDeclaration.DID).ToList();
        }
    }
}
