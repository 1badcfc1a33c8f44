/*
 * Wraps a repository of black-list entries: LoadBlackList stores the repository's list in the
 * BlackList property, while partner lookups fetch a new list from the repository instead of
 * reading that property.
 */
using Velvator.Data;
using Velvator.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velvator.MasterData
{
    public class BlackListModel : IDisposable
    {
        private BlackListRepository _repository = new BlackListRepository();

        public ObservableCollection<BlackList> BlackList { get; set; }

        public BlackListModel() { }

        public void LoadBlackList()
        {
            BlackList = _repository.GetBlackList();
        }

        public BlackList GetPartnerOnBlackList(string tin)
        {
            // Returns null when no entry's PartnerTIN equals tin; if several match, the first is
            // returned.
            return _repository.GetBlackList().FirstOrDefault(l => l.PartnerTIN == tin);
        }

        /// <summary>
        /// The repository is created with the model, so disposing the model releases it.
        /// </summary>
        public void Dispose() { _repository.Dispose(); }
    }
}
