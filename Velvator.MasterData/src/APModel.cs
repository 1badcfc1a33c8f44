/*
 * Edits the authorized places of one type: the constructor fixes the type, LoadPlaces fills
 * AuthorizedPlaces from the repository for that type, and AddNew, Delete and SaveChanges change
 * that collection and save through the same repository. LoadPlaces must run before AddNew or
 * Delete, because AuthorizedPlaces is null until it does.
 */
namespace Velvator.MasterData
{
    using System;
    using System.Collections.ObjectModel;
    using Velvator.Data;
    using Velvator.Model;

    public class APModel : IDisposable 
    {

        /// <summary>
        /// Created along with the model and released by Dispose, so every load, save and lookup
        /// uses this one instance.
        /// </summary>
        private NCTSAPRepository _repository = new NCTSAPRepository();

        private string _type = "";
        public APModel(string type)
        {
            _type = type;
        }

        private ObservableCollection<NCTSAP> _AuthorizedPlaces;
        public ObservableCollection<NCTSAP> AuthorizedPlaces
        {
            get { return _AuthorizedPlaces; }
            set { _AuthorizedPlaces = value; }
        }
        public void LoadPlaces()
        {
            AuthorizedPlaces = _repository.GetNCTSAPs(_type);
        }

        public NCTSAP AddNew()
        {
            // New places are marked valid and given the model's type, the same value LoadPlaces
            // passes to the repository.
            NCTSAP authorizedPlace = new NCTSAP() { IsValid = true, APType = _type };
            AuthorizedPlaces.Add(authorizedPlace);
            return authorizedPlace;
        }

        public void Delete(NCTSAP authid)
        {
            // Delete saves right after removing the place, while AddNew leaves saving to
            // SaveChanges.
            AuthorizedPlaces.Remove(authid);
            _repository.Save();
        }

        public void SaveChanges()
        {
            _repository.Save();
        }

        public string GetAPCO(string apID)
        {
            return _repository.GetAPCO(apID, _type);
        }

        public void Dispose()
        {
            _repository.Dispose();
        }
    }
}
