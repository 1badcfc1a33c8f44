/*
 * Loads the Logistic2007 partner records into Komintents and adds new partners after checking
 * their PIB. LoadAddressBookLogistic2007 must be called before AddNewKomintent, because it creates
 * the repository that the check and the save use.
 */
namespace Velvator.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Velvator.Data;
    using Velvator.Model;

    public class AddressBookModel
    {
        private KomintentRepository _repository;
        public List<Komintent> Komintents { get; set; }
        public void LoadAddressBookLogistic2007()
        {
            // Each call disposes the old repository and opens a new one, so Komintents is read
            // from a fresh context every time.
            if (_repository != null) _repository.Dispose();
            _repository = new KomintentRepository(Shared.ApplicationContext.Current.Logistic2007ConnString);
            Komintents = _repository.Komintents.ToList();
        }

        public bool AddNewKomintent(Komintent newKominetent)
        {
            // A null, empty or whitespace-only PIB, or a PIB already stored, is rejected with a
            // WarningException before anything is added. After a save the list is reloaded.
            if (newKominetent.PIB == null || newKominetent.PIB.Trim() == "")
            {
                throw new WarningException("Neispravan PIB partnera!");
            }
            if (_repository.Komintents.Any(c => c.PIB == newKominetent.PIB))
            {
                throw new WarningException("Partner sa datim PIB-om već postoji!");
            }
            _repository.AddNew(newKominetent);
            _repository.Save();
            LoadAddressBookLogistic2007();
            return true;
        }

    }
}
