/*
 * Owns one MainContext for its whole lifetime, exposes it inside the assembly through Context, and
 * commits pending changes with Save, which returns the number of affected entries.
 */
using Velvator.Model;
using System;

namespace Velvator.Data
{
    public class UoWMain : IDisposable
    {
        readonly MainContext _context;
        public UoWMain() {
            _context = new MainContext();
        }

        internal MainContext Context
        {
            get { return _context; }
        }

        

        public int Save()
        {
            return _context.SaveChanges();
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
