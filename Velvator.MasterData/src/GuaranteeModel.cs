/*
 * Edits the guarantee list: LoadGuarantees fills Guarantees from the repository, AddNew appends a
 * valid entry with an empty customs office, and SaveChanges saves through the same repository,
 * which Dispose releases. AddNew needs LoadGuarantees first, because Guarantees starts null.
 */
namespace Velvator.MasterData
{
    using System;

    using System.Collections.ObjectModel;
    using Velvator.Data.MasterData;
    using Velvator.Model;
    
    public class GuaranteeModel : IDisposable {

        private GuaranteeRepository _repository = new GuaranteeRepository();

        private ObservableCollection<NCTSGuarantee> _Guarantees = null;
        public ObservableCollection<NCTSGuarantee> Guarantees 
        { 
            get { return _Guarantees; }
            set { _Guarantees = value; }
        }
        public void LoadGuarantees()
        {
            Guarantees = _repository.GetGuarantees();
        }

        public void AddNew() 
        {
            Guarantees.Add(new NCTSGuarantee() { IsValid = true, CustomsOffice = "" });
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
