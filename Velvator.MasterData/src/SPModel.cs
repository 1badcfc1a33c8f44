/*
 * Edits the simplification entries of one type: the constructor fixes the type, LoadCAIDs fills
 * SPIDs from the repository for that type, AddNew and Delete change the collection, and
 * SaveChanges saves through the same repository. LoadCAIDs must run before AddNew or Delete,
 * because SPIDs starts null.
 */
namespace Velvator.MasterData
{
    using System;
    using System.Collections.ObjectModel;
    using Velvator.Data;
    using Velvator.Model;

    public class SPModel : IDisposable 
    {

        private NCTSSPIDRepository _repository = new NCTSSPIDRepository();

        private string _type = "";
        public SPModel(string type) {
            _type = type;
        }

        private ObservableCollection<NCTSSPID> _SPIDs = null;
        public ObservableCollection<NCTSSPID> SPIDs 
        { 
            get { return _SPIDs; }
            set { _SPIDs = value; }
        }
        public void LoadCAIDs()
        {
            SPIDs = _repository.GetNCTSSPIDs(_type);
        }

        public NCTSSPID AddNew() 
        {
            // New entries are marked valid and given the model's type, the same value LoadCAIDs
            // passes to the repository.
            NCTSSPID spid = new NCTSSPID() { IsValid = true, SPType = _type };
            SPIDs.Add(spid);
            return spid;
        }

        public void Delete(NCTSSPID spid)
        {
            // Delete saves right after removing the entry, while AddNew and edits wait for
            // SaveChanges.
            SPIDs.Remove(spid);
            _repository.Save();
        }

        public string GetSimplificationCO(string simplificationID)
        {
            return _repository.GetSimplificationCO(simplificationID, _type);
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
