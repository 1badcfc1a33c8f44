/*
 * Drives a pick-one dialog over one reference-data list. SetupCodeList chooses the list by an ID
 * string, wraps it in a view and selects its first entry. Enter in the filter box and item
 * activation both lead to ConfirmSelection, which copies the current entry's code and description
 * into Code and Descr, passes both to the CodeSelected callback and closes the dialog through the
 * UI service using ViewID. Escape closes without calling back. CodeListID is state shared between
 * setup and confirmation: SetupCodeList must run first so SetSelectedData casts CurrentItem to the
 * type that matches that ID.
 */
using System;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Velvator.ReferenceData;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;
using System.Windows;
using Telerik.Windows.Controls;

namespace Velvator.ViewModels
{
    public class CodeListSelectionVM : WorkspaceViewModel, IViewIdData 
    {
        /// <summary>
        /// Resolved once in the constructor; every close of this dialog goes through it, together
        /// with ViewID.
        /// </summary>
        private readonly IUIViewService _uiService;
        private string _viewTitle = "";
        /// <summary>
        /// Kept as object because the element type depends on which list SetupCodeList loaded;
        /// SetSelectedData casts it back.
        /// </summary>
        private object _currentItem;
        private string _code;
        private string _descr;
        private string _codeListTitle;
        private bool _isFilterFocused;

        /// <summary>
        /// Assigned only by SetupCodeList and without a change notification, so a view that bound
        /// earlier keeps the list it already read.
        /// </summary>
        public ListCollectionView CodeList
        {
            get;
            set;
        }

        /// <summary>
        /// Remembers the ID given to SetupCodeList; SetSelectedData switches on the same strings to
        /// pick the cast for CurrentItem.
        /// </summary>
        protected string CodeListID
        {
            get;
            set;
        }

        /// <summary>
        /// Commands are created here so they exist before the view binds to them; the window title
        /// is fixed text.
        /// </summary>
        public CodeListSelectionVM() : base()
        {
            this._uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            InitializeCommands();
            ViewTitle = "ŠIFARNIK";
        }

        #region Public Properties

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand
        {
            get;
            set;
        }

        public RelayCommand<object> ItemActivatedCommand
        {
            get;
            set;
        }

        public RelayCommand ViewLoadedCommand
        {
            get;
            set;
        }

        public object CurrentItem
        {
            get
            {
                return _currentItem;
            }

            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        public string Descr
        {
            get
            {
                return _descr;
            }

            set
            {
                _descr = value;
                RaisePropertyChanged("Descr");
            }
        }

        public string ViewTitle
        {
            get
            {
                return this._viewTitle;
            }

            set
            {
                this._viewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        public string CodeListTitle
        {
            get
            {
                return _codeListTitle;
            }

            set
            {
                _codeListTitle = value;
                RaisePropertyChanged("CodeListTitle");
            }
        }

        public bool IsFilterFocused
        {
            get
            {
                return _isFilterFocused;
            }

            set
            {
                _isFilterFocused = value;
                RaisePropertyChanged("IsFilterFocused");
            }
        }

        /// <summary>
        /// Receives the code and description of the confirmed entry; when null, confirming only
        /// closes the dialog. For the sensitive-goods list the code arrives as text produced by
        /// ToString.
        /// </summary>
        public Action<string,string> CodeSelected
        { 
            get; 
            set;
        }


        private void InitializeCommands()
        {
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);

            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);

            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps a list ID to one catalog collection and its display title. An ID not in the switch
        /// leaves CodeList and CodeListTitle as they were. Each call builds a new view over the
        /// catalog collection, so filter, sort or position from an earlier call is not carried
        /// over.
        /// </summary>
        public void SetupCodeList(string codeListID)
        {
            CodeListID = codeListID;

            switch (codeListID)
            {
                case "CountryCodes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.Countries);
                    CodeListTitle = "Države";
                    break;
                case "CustomsOffices":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.CustomsOffices);
                    CodeListTitle = "Carinarnice";
                    break;
                case "DeclarationTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.DeclarationTypes);
                    CodeListTitle = "Tip deklaracije";
                    break;
                case "RepTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.RepTypes);
                    CodeListTitle = "Tip zastupanja";
                    break;
                case "TrafficTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.TrafficTypes);
                    CodeListTitle = "Vrsta saobraćaja";
                    break;
                case "PackageCodes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.PackageCodes);
                    CodeListTitle = "Vrsta pakovanja";
                    break;
                case "PrevDocTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.PrevDocTypes);
                    CodeListTitle = "Vrsta prethodne isprave";
                    break;
                case "DocTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.DocTypes);
                    CodeListTitle = "Vrsta priložene isprave";
                    break;
                case "GuaranteeTypes":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.GuaranteeTypes);
                    CodeListTitle = "Vrsta garancije";
                    break;
                case "SensitiveGoods":
                    CodeList = new ListCollectionView(ReferenceDataCatalog.Current.SensitiveGoods);
                    CodeListTitle = "Osetljiva roba";
                    break;
            }

            // On an empty list nothing is made current and CurrentItem keeps its value (null on a
            // new instance), so ConfirmSelection warns instead of closing. Otherwise the first
            // entry is preselected, so Enter confirms it at once.
            if (CodeList.Count > 0)
            {
                CodeList.MoveCurrentToFirst();
                CurrentItem = CodeList.CurrentItem;
            }
        }

        /// <summary>
        /// Each case casts CurrentItem to the element type of the list chosen by CodeListID, so
        /// CurrentItem must come from that list. An ID with no case leaves Code and Descr
        /// unchanged.
        /// </summary>
        private void SetSelectedData()
        {
            switch (CodeListID)
            {
                case "CountryCodes":
                    Code = ((Country)CurrentItem).Code;
                    Descr = ((Country)CurrentItem).Descr;
                    break;
                case "CustomsOffices":
                    Code = ((CustomsOffice)CurrentItem).Code;
                    Descr = ((CustomsOffice)CurrentItem).Descr;
                    break;
                case "DeclarationTypes":
                    Code = ((DeclarationType)CurrentItem).Code;
                    Descr = ((DeclarationType)CurrentItem).Descr;
                    break;
                case "RepTypes":
                    Code = ((RepType)CurrentItem).Code;
                    Descr = ((RepType)CurrentItem).Descr;
                    break;
                case "TrafficTypes":
                    Code = ((TrafficType)CurrentItem).Code;
                    Descr = ((TrafficType)CurrentItem).Descr;
                    break;
                case "PackageCodes":
                    Code = ((PackageCode)CurrentItem).Code;
                    Descr = ((PackageCode)CurrentItem).Descr;
                    break;
                case "PrevDocTypes":
                    Code = ((PrevDocType)CurrentItem).Code;
                    Descr = ((PrevDocType)CurrentItem).Descr;
                    break;
                case "DocTypes":
                    Code = ((DocType)CurrentItem).Code;
                    Descr = ((DocType)CurrentItem).Descr;
                    break;
                case "GuaranteeTypes":
                    Code = ((GuaranteeType)CurrentItem).Code;
                    Descr = ((GuaranteeType)CurrentItem).Descr;
                    break;
                case "SensitiveGoods":
                    // This list's code is not a string, so it is converted with ToString before it
                    // is stored in Code.
                    Code = ((SensitiveGoods)CurrentItem).Code.ToString();
                    Descr = ((SensitiveGoods)CurrentItem).Descr;
                    break;
            }
        }

        /// <summary>
        /// The order matters: Code and Descr are filled before the callback reads them, and the
        /// dialog closes last. With no current item it only warns and the dialog stays open.
        /// </summary>
        private void ConfirmSelection()
        {
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                SetSelectedData();
                if (CodeSelected != null)
                    CodeSelected(Code, Descr);
                _uiService.CloseDialogView(ViewID);
            }
        }

        /// <summary>
        /// Enter confirms the current item. Escape closes without invoking CodeSelected. Other keys
        /// are ignored here.
        /// </summary>
        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    ConfirmSelection();
                    break;

                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;

            }
        }

        /// <summary>
        /// The item argument is ignored; ConfirmSelection works only from CurrentItem.
        /// </summary>
        private void ItemActivated(object item)
        {
            ConfirmSelection();
        }

        /// <summary>
        /// The flag is queued at Loaded priority, so it is set after the pending load work rather
        /// than during the load notification itself.
        /// </summary>
        private void ViewLoaded()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)((() =>
            {
                IsFilterFocused = true;
            })), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        #endregion

        #region IViewIdData Members

        /// <summary>
        /// Identifies this dialog to the UI service. Every close call passes it, so it must be set
        /// before the dialog can close itself.
        /// </summary>
        public Guid ViewID
        {
            get;
            set;
        }
        #endregion
    }
}
