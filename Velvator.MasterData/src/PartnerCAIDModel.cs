/*
 * Edits partner authorizations: LoadCAIDs fills Authorizations from the repository, AddNew appends
 * a blank PartnerCAID, and SaveChanges saves through the same repository, which Dispose releases.
 * AddNew needs LoadCAIDs first, because Authorizations starts null.
 */
namespace Velvator.MasterData
{
    using System;

    using System.Collections.ObjectModel;
    using Velvator.Data;
    using Velvator.Model;
    
    public class PartnerCAIDModel : IDisposable  {

        private PartnerCAIDRepository _repository = new PartnerCAIDRepository();

        private ObservableCollection<PartnerCAID> _Authorizations = null;
        public ObservableCollection<PartnerCAID> Authorizations 
        { 
            get { return _Authorizations; }
            set { _Authorizations = value; }
        }
        public void LoadCAIDs()
        {
            Authorizations = _repository.GetCAIDs();
        }

        public void AddNew() 
        {
            Authorizations.Add(new PartnerCAID());
        }
        public void SaveChanges() 
        {
            _repository.Save();
        }

        public void Dispose()
        {
            _repository.Dispose();
        }
    }
}
