/*
 * Coordinates one arrival workspace made of up to three child view models: an arrival notice, an
 * optional unload report and a declaration that is shown through three views. CreateNew or
 * LoadData must be called first, because every later step finds the notice in Documents by its
 * ViewName and reads its ArrivalNotice.DAID. The Show methods pick a child from Documents and
 * publish it through CurrentDocument, and the first two also copy that child's SaveCommand into
 * this class so one toolbar saves whichever child is shown. MRN flows from the notice into this
 * class through a PropertyChanged subscription and on to the declaration child when that child is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using System.Windows;
using Telerik.Windows.Controls;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    public class DeclArrivalVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;

        private DeclarationArrivalRepository _repository = new DeclarationArrivalRepository();
        private RelayCommand _saveCommand;
        private string _viewTitle = "";
        private ITemplatedViewModel _currentDocument;
        private bool _isArrivalNoticeActive;
        private bool _isUnloadActive;
        private bool _isDeclHeaderActive;
        private bool _isDeclItemsActive;
        private bool _isDeclSecurityActive;
        private bool _isItemsNavigationVisible;
        private bool _isUnloadVisible;
        private bool _isDeclarationVisible;
        private string _mrn;
        

        /// <summary>
        /// Resolves the UI service through the global service locator, so a locator must be
        /// configured before this view model is built.
        /// </summary>
        public DeclArrivalVM()
        {
            InitializeCommands();
            // Documents is created after the commands, which is fine because the UnloadCommand
            // predicate reads it only when the command is queried.
            Documents = new List<ITemplatedViewModel>();

            _uiService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUIViewService>();
        }

        #region -   Properties -

        public RelayCommand ShowArrivalNoticeCommand { get; set; }
        public RelayCommand ShowUnloadCommand { get; set; }
        public RelayCommand ShowDeclarationHeaderCommand { get; set; }
        public RelayCommand ShowDeclarationItemsCommand { get; set; }
        public RelayCommand ShowDeclarationSecurityCommand { get; set; }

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

        private List<ITemplatedViewModel> _documents;
        /// <summary>
        /// Holds every child view model; each is found again by its ViewName, so the names assigned
        /// to children double as lookup keys. Assigning a new list raises no change notification.
        /// </summary>
        public List<ITemplatedViewModel> Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
            }
        }
        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }
        /// <summary>
        /// The setter always raises PropertyChanged, even when the same instance is assigned again.
        /// </summary>
        public ITemplatedViewModel CurrentDocument
        {
            get { return _currentDocument; }
            set
            {
                _currentDocument = value;
                RaisePropertyChanged("CurrentDocument");
            }
        }
        public bool IsArrivalNoticeActive
        {
            get
            {
                return _isArrivalNoticeActive;
            }
            set
            {
                _isArrivalNoticeActive = value;
                RaisePropertyChanged("IsArrivalNoticeActive");
            }
        }
        public bool IsUnloadActive
        {
            get
            {
                return _isUnloadActive;
            }
            set
            {
                _isUnloadActive = value;
                RaisePropertyChanged("IsUnloadActive");
            }
        }
        public bool IsDeclHeaderActive
        {
            get
            {
                return _isDeclHeaderActive;
            }
            set
            {
                _isDeclHeaderActive = value;
                RaisePropertyChanged("IsDeclHeaderActive");
            }
        }
        public bool IsDeclItemsActive
        {
            get
            {
                return _isDeclItemsActive;
            }
            set
            {
                _isDeclItemsActive = value;
                RaisePropertyChanged("IsDeclItemsActive");
            }
        }
        public bool IsDeclSecurityActive
        {
            get
            {
                return _isDeclSecurityActive;
            }
            set
            {
                _isDeclSecurityActive = value;
                RaisePropertyChanged("IsDeclSecurityActive");
            }
        }
        public bool IsItemsNavigationVisible
        {
            get
            {
                return _isItemsNavigationVisible;
            }
            set
            {
                _isItemsNavigationVisible = value;
                RaisePropertyChanged("IsItemsNavigationVisible");
            }
        }
        public bool IsUnloadVisible
        {
            get
            {
                return _isUnloadVisible;
            }
            set
            {
                _isUnloadVisible = value;
                RaisePropertyChanged("IsUnloadVisible");
            }
        }
        public bool IsDeclarationVisible
        {
            get
            {
                return _isDeclarationVisible;
            }
            set
            {
                _isDeclarationVisible = value;
                RaisePropertyChanged("IsDeclarationVisible");
            }
        }
        /// <summary>
        /// True until a child with the unload view name has been added, so at most one unload
        /// report is ever created through UnloadCommand.
        /// </summary>
        public bool CanAddUnload
        {
            get
            {
                return !Documents.Any(d => d.ViewName == "DeclArrivalUnloadView");
            }
        }
        public string MRN
        {
            get
            {
                return _mrn;
            }
            set
            {
                _mrn = value;
                RaisePropertyChanged("MRN");
            }
        }

        #endregion
        
        #region -   Initializers    -

        private void InitializeCommands()
        {
            // Only UnloadCommand has an execute condition; the Show commands can always run.
            UnloadCommand = new RelayCommand(AddDeclarationUnload, () => { return CanAddUnload; });
            ShowArrivalNoticeCommand = new RelayCommand(ShowArrivalNotice);
            ShowUnloadCommand = new RelayCommand(ShowUnload);
            ShowDeclarationHeaderCommand = new RelayCommand(ShowDeclarationHeader);
            ShowDeclarationItemsCommand = new RelayCommand(ShowDeclarationItems);
            ShowDeclarationSecurityCommand = new RelayCommand(ShowDeclarationSecurity);
        }

        #endregion

        #region -   Show    -

        void ShowArrivalNotice()
        {
            // Passes the result straight to an as-cast whose SaveCommand is read, so a notice
            // child must already be in Documents when this is called.
            ITemplatedViewModel doc = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView");

            SaveCommand = (doc as DeclArrivalNoticeVM).SaveCommand;

            CurrentDocument = doc;
            IsArrivalNoticeActive = true;
            IsItemsNavigationVisible = false;
        }
        void ShowUnload()
        {
            IsItemsNavigationVisible = false;

            ITemplatedViewModel doc = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalUnloadView");

            // With no unload child the method stops here, having already hidden item navigation
            // but leaving CurrentDocument and SaveCommand as they were.
            if (doc == null)
                return;

            SaveCommand = (doc as DeclArrivalUnloadVM).SaveCommand;

            CurrentDocument = doc;
            IsUnloadActive = true;
        }
        /// <summary>
        /// Header, items and security share a single declaration child: the lookup matches any of
        /// its three view names, and only ViewName is changed to pick the view. SaveCommand is not
        /// replaced here, so the previous child's save command stays bound.
        /// </summary>
        private void ShowDeclarationHeader()
        {
            IsItemsNavigationVisible = false;

            ITemplatedViewModel doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" ||
                                                                    d.ViewName == "ArrivalDeclItemsView" ||
                                                                    d.ViewName == "ArrivalDeclSecurityView");
            if (doc == null)
            {
                // Created lazily with the MRN known at this moment; later MRN changes in this
                // class are not pushed into an existing declaration child.
                doc = new DeclArrivalDeclarationVM { MRN = MRN };
                Documents.Add(doc);
            }

            // Renaming the instance switches the view while the same declaration data stays in
            // place.
            doc.ViewName = "ArrivalDeclHeaderView";

            // Because the instance is unchanged, assigning it again alone would leave the bound
            // content reference the same; passing through null makes the content really change, so
            // the new ViewName can select a different template.
            CurrentDocument = null;
            CurrentDocument = doc;
        }
        void ShowDeclarationItems()
        {
            // Only the items view shows item navigation; the other Show methods hide it.
            IsItemsNavigationVisible = true;

            ITemplatedViewModel doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" ||
                                                                    d.ViewName == "ArrivalDeclItemsView" ||
                                                                    d.ViewName == "ArrivalDeclSecurityView");
            if (doc == null)
            {
                doc = new DeclArrivalDeclarationVM { MRN = MRN };
                Documents.Add(doc);
            }

            doc.ViewName = "ArrivalDeclItemsView";

            CurrentDocument = null;
            CurrentDocument = doc;
        }
        void ShowDeclarationSecurity()
        {
            IsItemsNavigationVisible = false;

            ITemplatedViewModel doc = Documents.FirstOrDefault(d => d.ViewName == "ArrivalDeclHeaderView" ||
                                                                    d.ViewName == "ArrivalDeclItemsView" ||
                                                                    d.ViewName == "ArrivalDeclSecurityView");
            if (doc == null)
            {
                doc = new DeclArrivalDeclarationVM { MRN = MRN };
                Documents.Add(doc);
            }

            doc.ViewName = "ArrivalDeclSecurityView";

            CurrentDocument = null;
            CurrentDocument = doc;
        }

        #endregion

        #region -   Public add / load   -

        public event EventHandler EndEdit;

        public void CreateNew()
        {
            CreateNewArrivalNotice();
        }
        /// <summary>
        /// The notice has to be loaded first, because LoadDeclarationUnload looks it up in
        /// Documents to get its DAID.
        /// </summary>
        public void LoadData(int daid)
        {
            LoadArrivalNotice(daid);
            LoadDeclarationUnload();
        }

        #endregion

        #region -   Add / load once     -

        private void CreateNewArrivalNotice()
        {
            DeclArrivalNoticeVM doc = new DeclArrivalNoticeVM();
            doc.ViewName = "DeclArrivalNoticeView";
            // ViewName is set before CreateNew and again after it, so the lookup name is in place
            // whether or not CreateNew changes it.
            doc.CreateNew();

            // Subscribing keeps this class's MRN in step with edits made in the notice.
            doc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(declArrival_PropertyChanged);
            doc.ViewName = "DeclArrivalNoticeView";

            Documents.Add(doc);

            // Makes the new notice the current document and adopts its save command.
            ShowArrivalNotice();
        }
        /// <summary>
        /// Reacts only to MRN changes; any other property name falls through to the default case
        /// and is ignored.
        /// </summary>
        private void declArrival_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "MRN":
                    MRN = (sender as DeclArrivalNoticeVM).MRN;
                    break;
                default:
                    break;
            }
        }
        private void LoadArrivalNotice(int daid)
        {
            DeclArrivalNoticeVM doc = new DeclArrivalNoticeVM();
            doc.ViewName = "DeclArrivalNoticeView";
            doc.LoadArrivalNotice(daid);
            // MRN is copied once here before subscribing, since loading raises its changes before
            // the handler is attached.
            MRN = doc.MRN;

            doc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(declArrival_PropertyChanged);

            Documents.Add(doc);

            ShowArrivalNotice();
        }

        /// <summary>
        /// Opens an unload child only when the repository already has an unload record for the
        /// notice's DAID; otherwise nothing changes and the unload tab stays hidden.
        /// </summary>
        private void LoadDeclarationUnload()
        {
            var arrivalnoticeVM = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView") as DeclArrivalNoticeVM;
            if (arrivalnoticeVM == null)
                return;

            bool exist = false;

            using (var repository = new DeclarationUnloadRepository())
            {
                // The repository is disposed right after the existence check; the child loads its
                // own data afterwards.
                exist = repository.All.Any(u => u.DAID == arrivalnoticeVM.ArrivalNotice.DAID);
            }

            if (exist)
            {
                DeclArrivalUnloadVM doc = new DeclArrivalUnloadVM();
                doc.ViewName = "DeclArrivalUnloadView";

                doc.LoadDeclarationUnload(arrivalnoticeVM.ArrivalNotice.DAID);
                Documents.Add(doc);
                // Called after the add, when CanAddUnload has become false, so the command states
                // can be re-queried.
                RefreshCommandsCanExecute();

                IsUnloadVisible = true;
                ShowUnload();
            }
        }
        /// <summary>
        /// Checks the notice status, then either loads an existing unload report or, after
        /// confirmation, creates a new one, and finally shows it. For example, status "043" with no
        /// stored unload asks once and calls CreateNew(DAID); status "007" asks an extra Yes/No
        /// question first; any other status shows a warning and returns.
        /// </summary>
        private void AddDeclarationUnload()
        {
            var arrivalnoticeVM = Documents.FirstOrDefault(d => d.ViewName == "DeclArrivalNoticeView") as DeclArrivalNoticeVM;
            if (arrivalnoticeVM == null)
                return;

            string mrn;

            using (var repository = new DeclarationArrivalRepository())
            {
                // The local named mrn holds the status string returned for the DAID, not an MRN.
                mrn = repository.GetDeclarationStatus(arrivalnoticeVM.ArrivalNotice.DAID);
            }

            // Both accepted codes pass this check; everything else stops here before any
            // repository work on unloads.
            if (mrn != "043" && mrn != "007")
            {
                MessageBox.Show("Neispravan status obaveštenja o prispeću pošiljke!\r\nStatus mora biti 043.", "Upozrenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (mrn == "007")
            {
                // Answering No cancels the whole operation, and no child is added.
                if (MessageBox.Show("Prijava nema dozvolu za istovar (043).\r\nDa li ste sigurni da želite da potvrdite istovar (044)?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
            }

            bool exist = false;

            using (var repository = new DeclarationUnloadRepository())
            {
                // Checked again here even though CanAddUnload already excludes an unload child,
                // because a stored record can exist without a child being open.
                exist = repository.All.Any(u => u.DAID == arrivalnoticeVM.ArrivalNotice.DAID);
            }

            // The child is built before the branch, but it is only added to Documents if neither
            // confirmation is declined.
            DeclArrivalUnloadVM doc = new DeclArrivalUnloadVM();
            doc.ViewName = "DeclArrivalUnloadView";

            if (!exist)
            {
                if(MessageBox.Show("Želite da napravite izveštaj o istovaru?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
                
                // A new report is tied to the notice's DAID, the same key used for the existence
                // check above.
                doc.CreateNew(arrivalnoticeVM.ArrivalNotice.DAID);
            }
            else
            {
                doc.LoadDeclarationUnload(arrivalnoticeVM.ArrivalNotice.DAID);
            }

            Documents.Add(doc);
            RefreshCommandsCanExecute();

            // The unload tab becomes visible only after the child is in Documents, so ShowUnload
            // finds it.
            IsUnloadVisible = true;
            ShowUnload();
        }
        
        #endregion

        #region -   Dispose   -

        public void Dispose()
        {
        }

        #endregion
        
        #region IViewIdData Members

        Guid viewID;

        /// <summary>
        /// Identifier stored for the view; this class only stores and returns it.
        /// </summary>
        public Guid ViewID
        {
            get { return viewID; }
            set { viewID = value; }
        }

        #endregion
        
    }
}
