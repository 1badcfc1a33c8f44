/*
 * Coordinates the child view models of one arrival record (the arrival notice, an optional unload
 * report and a declaration) and switches which one is shown through CurrentDocument. Children live
 * in Documents and are found by their ViewName string, so that string is how the documents are
 * identified. CreateNew or LoadData must run first, because the Show methods and the unload logic
 * expect an arrival notice document to be present. SaveCommand is repointed to the shown child's
 * own save command, and MRN mirrors the arrival notice's MRN through a PropertyChanged
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Shared;
using System.Windows;
using Velvator.Model;
using CommonServiceLocator;
using Velvator.Data;

namespace Velvator.ViewModels
{
    public class NonArrivalVM:WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {

        #region Commands

        public RelayCommand ShowArrivalNoticeCommand { get; set; }
        public RelayCommand ShowUnloadCommand { get; set; }
        public RelayCommand ShowDeclarationHeaderCommand { get; set; }
        public RelayCommand ShowDeclarationItemsCommand { get; set; }
        public RelayCommand ShowDeclarationSecurityCommand { get; set; }
        /// <summary>
        /// Raises change notification because the Show methods swap this command at runtime, and a
        /// bound save button must pick up the new instance.
        /// </summary>
        public RelayCommand SaveCommand 
        {
            get { return _saveCommand; }
            set 
            { 
                _saveCommand = value;
                RaisePropertyChanged("SaveCommand");
            }
        }
        public RelayCommand UnloadCommand { get; set; }
        public RelayCommand SerializeCommand { get; set; }
        public RelayCommand AddNewSealCommand { get; set; }
        public RelayCommand DeleteSealCommand { get; set; }
        public RelayCommand AddNewContainerCommand { get; set; } 
        public RelayCommand DeleteContainerCommand { get; set; }
        public RelayCommand<string> ShowCodeListCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }
       

        #endregion

        #region Fields
        private readonly IUIViewService _uiService;
        private DeclarationArrivalRepository _repository = new DeclarationArrivalRepository();
        private RelayCommand _saveCommand;
        private ITemplatedViewModel _currentDocument;
        private string _viewTitle = "";
        private bool _isArrivalNoticeActive;
        private bool _isUnloadActive;
        private bool _isDeclHeaderActive;
        private bool _isDeclItemsActive;
        private bool _isDeclSecurityActive;
        private bool _isItemsNavigationVisible;
        private bool _isUnloadVisible;
        private bool _isDeclarationVisible;
        /// <summary>
        /// Copy of the arrival notice's MRN, kept current by declArrival_PropertyChanged or set
        /// directly after a load.
        /// </summary>
        private string _mrn;


        
        
        #endregion

        /// <summary>
        /// Commands are created before Documents exists, which works because the UnloadCommand
        /// predicate only reads Documents when it is evaluated, not when it is built.
        /// </summary>
        public NonArrivalVM()
        {

            InitializeCommands();
            this.Documents = new List<ITemplatedViewModel>();
            
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
        }

        #region Methods
        private void InitializeCommands()
        {
            // CanAddUnload turns false as soon as an unload document is in Documents, so the
            // command cannot add a second one.
            this.UnloadCommand = new RelayCommand(AddDeclarationUnload, () => CanAddUnload);
            this.ShowArrivalNoticeCommand = new RelayCommand(ShowArrivalNotice);
            this.ShowUnloadCommand = new RelayCommand(ShowUnload);
            this.ShowDeclarationHeaderCommand = new RelayCommand(ShowDeclarationHeader);
            this.ShowDeclarationItemsCommand = new RelayCommand(ShowDeclarationItems);
            this.ShowDeclarationSecurityCommand = new RelayCommand(ShowDeclarationSecurity);

        }

     
        public List<ITemplatedViewModel> Documents 
        {
            get;
            set;
        }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value;
            RaisePropertyChanged("ViewTitle");
            }
        }


        public ITemplatedViewModel CurrentDocument
        {
            get { return _currentDocument; }
            set
            {
                _currentDocument = value;
                RaisePropertyChanged("CurrentDocument");
            }
        }

        public bool  IsArrivalNoticeActive
        {
            get { return _isArrivalNoticeActive; }
            set { _isArrivalNoticeActive = value;
            RaisePropertyChanged("IsArrivalNoticeActive");
            }
        }
        public bool IsUnloadActive
        {
            get { return _isUnloadActive; }
            set { _isUnloadActive = value;
            RaisePropertyChanged("IsUnloadActive");
            }
        }
        public bool IsDeclHeaderActive
        {
            get { return _isDeclHeaderActive; }
            set { _isDeclHeaderActive = value;
            RaisePropertyChanged("IsDeclHeaderActive");
            }
        }
        public bool IsDeclItemsActive
        {
            get { return _isDeclItemsActive; }
            set { _isDeclItemsActive = value;
            RaisePropertyChanged("IsDeclItemsActive");
            }
        }
        public bool IsDeclSecurityActive
        {
            get { return _isDeclSecurityActive; }
            set { _isDeclSecurityActive = value;
            RaisePropertyChanged("IsDeclSecurityActive");
            }
        }

        public bool IsItemsNavigationVisible
        {
            get { return _isItemsNavigationVisible; }
            set
            {
                _isItemsNavigationVisible = value;
                RaisePropertyChanged("IsItemsNavigationVisible");
            }
        }

        public bool IsUnloadVisible
        {
            get { return _isUnloadVisible; }
            set
            {
                _isUnloadVisible = value;
                RaisePropertyChanged("IsUnloadVisible");
            }
        }

        public bool IsDeclarationVisible
        {
            get { return _isDeclarationVisible; }
            set { _isDeclarationVisible = value;
            RaisePropertyChanged("IsDeclarationVisible");
            }
        }

        /// <summary>
        /// True while no document carries ViewName "DeclArrivalUnloadView". It does not look at the
        /// database; AddDeclarationUnload checks that separately.
        /// </summary>
        public bool CanAddUnload
        {
            get { return !Documents.Any(d => d.ViewName == "DeclArrivalUnloadView"); }
        }

        public string MRN
        {
            get { return _mrn; }
            set
            {
                _mrn = value;
                RaisePropertyChanged("MRN");
            }
        }


        /// <summary>
        /// Requires a DeclArrivalNoticeVM named "DeclArrivalNoticeView" in Documents. Without one,
        /// the cast yields null and reading SaveCommand throws.
        /// </summary>
        private void ShowArrivalNotice()
        {
            var doc = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView");
            SaveCommand = (doc as DeclArrivalNoticeVM).SaveCommand;
            
            CurrentDocument = doc;
            IsArrivalNoticeActive = true;
            IsItemsNavigationVisible = false;
        }

        /// <summary>
        /// Items navigation is hidden before the lookup, so it stays hidden even when no unload
        /// document exists and the method returns early.
        /// </summary>
        private void ShowUnload()
        {
            IsItemsNavigationVisible = false;
            var doc = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalUnloadView");
            if (doc == null) return;
            SaveCommand = (doc as DeclArrivalUnloadVM).SaveCommand;
           
            CurrentDocument = doc;
            IsUnloadActive = true;
        }

        /// <summary>
        /// The three declaration views share one DeclArrivalDeclarationVM. Its ViewName is
        /// rewritten to choose which view renders it, so the lookup has to match any of the three
        /// names. SaveCommand is not touched here and keeps whatever the last arrival or unload
        /// view set.
        /// </summary>
        private void ShowDeclarationHeader()
        {
            IsItemsNavigationVisible = false;
            // The non-short-circuit | evaluates all three comparisons but gives the same result as
            // ||.
            var doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" | d.ViewName == "ArrivalDeclItemsView" | d.ViewName == "ArrivalDeclSecurityView");
            
            if (doc == null)
            {
                doc = new DeclArrivalDeclarationVM();
                Documents.Add(doc);
            }
            doc.ViewName = "ArrivalDeclHeaderView";
            // Clearing first means a bound view sees the content change even though the same
            // object is assigned again, so it can pick the view for the new ViewName.
            CurrentDocument = null;
            CurrentDocument = doc;
        }

        /// <summary>
        /// Same lookup and reuse as ShowDeclarationHeader. This is the only declaration view that
        /// shows items navigation.
        /// </summary>
        private void ShowDeclarationItems()
        {

            IsItemsNavigationVisible = true;
            var doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" | d.ViewName == "ArrivalDeclItemsView" | d.ViewName == "ArrivalDeclSecurityView");
           
            if (doc == null)
            {
                doc = new DeclArrivalDeclarationVM();
                Documents.Add(doc);
            }
            doc.ViewName = "ArrivalDeclItemsView";
            CurrentDocument = null;
            CurrentDocument = doc;
        }

        /// <summary>
        /// Same lookup and reuse as ShowDeclarationHeader, switching the shared declaration
        /// document to the security view.
        /// </summary>
        private void ShowDeclarationSecurity()
        {
            IsItemsNavigationVisible = false;
            var doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" | d.ViewName == "ArrivalDeclItemsView" | d.ViewName == "ArrivalDeclSecurityView");
          
            if (doc == null)
            {
                doc = new DeclArrivalDeclarationVM();
                Documents.Add(doc);
            }
            doc.ViewName = "ArrivalDeclSecurityView";
            CurrentDocument = null;
            CurrentDocument = doc;
        }

        public void CreateNew()
        {
            this.CreateNewArrivalNotice();
        }

        /// <summary>
        /// The order is required: LoadDeclarationUnload finds the arrival notice that
        /// LoadArrivalNotice has just added and reads its DAID.
        /// </summary>
        public void LoadData(int daid)
        {
            this.LoadArrivalNotice(daid);
            this.LoadDeclarationUnload();
        }

        #region Prva sekcija - UI
        /// <summary>
        /// Builds a fresh arrival notice, subscribes to it so MRN edits reach this view model, adds
        /// it and shows it. SaveCommand then points at the notice's save command.
        /// </summary>
        private void CreateNewArrivalNotice()
        {
            var declarationArrival = new DeclArrivalNoticeVM();
            declarationArrival.ViewName = "DeclArrivalNoticeView";
            declarationArrival.CreateNew();
            declarationArrival.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(declArrival_PropertyChanged);
            declarationArrival.ViewName = "DeclArrivalNoticeView";
            Documents.Add(declarationArrival);
            ShowArrivalNotice();
        }

        /// <summary>
        /// Only "MRN" is forwarded; every other property change from the notice is ignored.
        /// </summary>
        void declArrival_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "MRN":
                    this.MRN = ((DeclArrivalNoticeVM)sender).MRN;
                    break;

            }
        }

        /// <summary>
        /// MRN is copied directly because the notice is loaded before the handler is attached, so
        /// the load's own change notification would not reach declArrival_PropertyChanged.
        /// </summary>
        private void LoadArrivalNotice(int daid)
        {
            var decl = new DeclArrivalNoticeVM();
            decl.ViewName = "DeclArrivalNoticeView";
            decl.LoadArrivalNotice(daid);
            this.MRN = decl.MRN;
            decl.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(declArrival_PropertyChanged);
            Documents.Add(decl);
            ShowArrivalNotice();
        }



        /// <summary>
        /// Adds and shows an unload document only when the repository already holds an unload with
        /// the notice's DAID. Otherwise nothing changes and the arrival notice stays shown.
        /// </summary>
        private void LoadDeclarationUnload()
        {
            var arrivalnoticeVM = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView") as DeclArrivalNoticeVM;
            if (arrivalnoticeVM == null) return;
            bool exists = false;
            // The repository is disposed once the existence check is done; the unload view model
            // loads its data on its own afterwards.
            using (var repository = new DeclarationUnloadRepository())
            {
                exists = repository.All.Any(u=>u.DAID == arrivalnoticeVM.ArrivalNotice.DAID);
            }
            if (exists)
            {
                var declarationUnload = new DeclArrivalUnloadVM();
                declarationUnload.ViewName = "DeclArrivalUnloadView";
                declarationUnload.LoadDeclarationUnload(arrivalnoticeVM.ArrivalNotice.DAID);
                Documents.Add(declarationUnload);
                IsUnloadVisible = true;
                ShowUnload();
            }
        }


        /// <summary>
        /// Runs from UnloadCommand. It first requires the notice's status from GetDeclarationStatus
        /// to equal "043"; any other value shows a warning and stops. If no stored unload exists
        /// for the DAID, the user must confirm before a new one is created. An existing one is
        /// loaded instead. Example: status "043", no stored unload, user answers Yes, then
        /// CreateNew(DAID) runs, the document is added and shown, and CanAddUnload becomes false.
        /// </summary>
        private void AddDeclarationUnload()
        {
            var arrivalnoticeVM = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView") as DeclArrivalNoticeVM;
            if (arrivalnoticeVM == null) return;
            using (var declRepository = new DeclarationArrivalRepository())
            {
                var status = declRepository.GetDeclarationStatus(arrivalnoticeVM.ArrivalNotice.DAID);
                if (status != "043")
                {
                    MessageBox.Show("Neispravan status obaveštenja o prispeću pošiljke!\r\nStatus mora biti 043.", "Upozrenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }
            
            // This is checked separately from CanAddUnload, which only looks at in-memory
            // documents, so the database decides between creating and loading.
            bool exists = false;
            using (var repository = new DeclarationUnloadRepository())
            {
                exists = repository.All.Any(u=>u.DAID == arrivalnoticeVM.ArrivalNotice.DAID);
            }


            var declarationUnload = new DeclArrivalUnloadVM();
            declarationUnload.ViewName = "DeclArrivalUnloadView";

            if (!exists)
            {
                if (MessageBox.Show("Želite da napravite izveštaj o istovaru?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    // Answering No leaves Documents unchanged, so the command stays available.
                    return;
                }
                declarationUnload.CreateNew(arrivalnoticeVM.ArrivalNotice.DAID);
            }
            else
            {
                declarationUnload.LoadDeclarationUnload(arrivalnoticeVM.ArrivalNotice.DAID);
            }
            // The unload document is added only after the status check, the existence check and,
            // for a new unload, the confirmation have all passed.
            Documents.Add(declarationUnload);
            IsUnloadVisible = true;
            ShowUnload();

        }





        #endregion

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IViewEditManagementViewModel

        public event EventHandler EndEdit;

        #endregion
        #region IViewIdData
        /// <summary>
        /// Plain backing field for ViewID with no change notification.
        /// </summary>
        Guid _id;
        public Guid ViewID
        {
            get { return _id; }
            set { _id = value; }
        }



        #endregion
    }
}
