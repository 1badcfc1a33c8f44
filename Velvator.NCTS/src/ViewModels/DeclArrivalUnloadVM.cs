/*
 * Edits one unloading report of an arrival notice. CreateNew builds a fresh report from the
 * arrival's MRN and declaration id, or LoadDeclarationUnload reads the stored one, and SaveCommand
 * writes it back. The repository lives as long as the view model, and Save passes no entity to it,
 * so Unload must come from this same repository. Dispose releases that repository.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The unloading remarks of an arrival notice (DeclarationUnload), shown in the arrival editor
    /// under the view name it is given.
    /// </summary>
    public class DeclArrivalUnloadVM : WorkspaceViewModel, ITemplatedViewModel, IDisposable
    {
        private readonly DeclarationUnloadRepository _repository = new DeclarationUnloadRepository();
        private DeclarationUnload _unload;

        public DeclArrivalUnloadVM()
        {
            SaveCommand = new RelayCommand(Save, () => Unload != null);
        }

        public string ViewName { get; set; }

        public RelayCommand SaveCommand { get; set; }

        public DeclarationUnload Unload
        {
            get { return _unload; }
            // Raising CanExecuteChanged here enables SaveCommand once a report is created or
            // loaded.
            set { _unload = value; RaisePropertyChanged("Unload"); SaveCommand.RaiseCanExecuteChanged(); }
        }

        /// <summary>
        /// A new unloading report for the arrival notice, with its MRN and declaration.
        /// </summary>
        public void CreateNew(int daid)
        {
            DeclarationArrival arrival;
            // The arrival is read through its own short-lived repository, which is disposed before
            // the new report is built.
            using (var arrivals = new DeclarationArrivalRepository())
            {
                arrival = arrivals.All.FirstOrDefault(a => a.DAID == daid);
            }
            DeclarationUnload unload = _repository.CreateDeclarationUnload();
            unload.DAID = daid;
            // When no arrival has this id, the report still gets DAID but gets no DID and an empty
            // MRN.
            unload.DID = arrival == null ? null : arrival.DID;
            unload.MRN = arrival == null ? "" : arrival.MRN;
            unload.CreateDT = DateTime.Now;
            unload.UpdateDT = DateTime.Now;
            unload.StatusDT = DateTime.Now;
            unload.StatusID = "000";
            unload.EmpID = ApplicationContext.Current.User.EmpID;
            unload.UnloadDate = DateTime.Now;
            Unload = unload;
        }

        public void LoadDeclarationUnload(int daid)
        {
            // If this returns null, Unload is cleared and SaveCommand becomes disabled.
            Unload = _repository.GetDeclarationUnloadFullForArrivalNotice(daid);
        }

        private void Save()
        {
            try
            {
                // UpdateDT is set before saving; if the save fails, the new time and the edits
                // stay in Unload for another try.
                Unload.UpdateDT = DateTime.Now;
                _repository.Save();
                RefreshAllFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void Dispose()
        {
            _repository.Dispose();
        }
    }
}
