/*
 * Drives a dialog that lets the user pick one sensitive-goods entry from the reference data
 * catalog and hand its code and tariff back to whoever opened it. The constructor resolves the UI
 * view service, builds the three commands and wraps the catalog list in a collection view for the
 * grid. Pressing Enter in the filter and activating an item both go through ConfirmSelection. It
 * warns when CurrentItem is null; otherwise it invokes the CodeSelected callback and then closes
 * the dialog registered under ViewID. Escape closes the same dialog without invoking the callback.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Threading;
using Velvator.Shared;
using Velvator.Model;
using Velvator.ReferenceData;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;

namespace Velvator.ViewModels
{
    public class SGSelectionVM : WorkspaceViewModel, IViewIdData
    {
        #region Fields

        Guid _viewID;
        private readonly IUIViewService _uiService;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SGSelectionVM()
        {
            // Resolved once here; both close paths, confirm and Escape, go through this instance.
            this._uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            // The three command properties stay null until this call assigns them.
            this.InitializeCommands();
            this.ViewTitle = "OSETLJIVA ROBA";
            // The collection view sits over the catalog list, so filtering or sorting it changes
            // only what the view shows, not the list's own order.
            this.SensitiveGoods = new ListCollectionView(ReferenceDataCatalog.Current.SensitiveGoods);
        }

        #endregion

        #region Command Declarations

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        #endregion

        #region Properties

        public ListCollectionView SensitiveGoods { get; set; }

        private SensitiveGoods _currentItem;
        /// <summary>
        /// Inside this class CurrentItem is only read, by ConfirmSelection; a null value there
        /// shows the warning instead of closing the dialog.
        /// </summary>
        public SensitiveGoods CurrentItem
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

        private string _code;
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

        private string _descr;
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


        private string _viewTitle = "";
        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        private string _codeListTitle;
        public string CodeListTitle
        {
            get
            {
                return _codeListTitle;
            }
            set
            {
                _codeListTitle = value;
                this.RaisePropertyChanged("CodeListTitle");
            }
        }

        private bool _isFilterFocused;
        public bool IsFilterFocused
        {
            get
            {
                return _isFilterFocused;
            }
            set
            {
                // The setter does not compare values, so assigning true again still raises
                // PropertyChanged.
                _isFilterFocused = value;
                this.RaisePropertyChanged("IsFilterFocused");
            }
        }

        /// <summary>
        /// Optional callback that receives the chosen item's Code and Tariff; when it is null, a
        /// confirmation only closes the dialog.
        /// </summary>
        public System.Action<int, string> CodeSelected { get; set; }

        #endregion

        #region Private Members

        private void InitializeCommands()
        {
            this.FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(this.FilterKeyDown);
            this.ItemActivatedCommand = new RelayCommand<object>(this.ItemActivated);
            this.ViewLoadedCommand = new RelayCommand(this.ViewLoaded);
        }
        
        private void ConfirmSelection()
        {
            // With nothing current, the dialog stays open after the warning so the user can choose
            // again.
            if(this.CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                if(this.CodeSelected != null)
                    this.CodeSelected(CurrentItem.Code, CurrentItem.Tariff);

                // Runs after the callback, so the callback executes while the dialog is still
                // open.
                this._uiService.CloseDialogView(this.ViewID);
            }
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            // Keys other than Return and Escape fall through and do nothing here.
            switch (e.Key)
            {
                case Key.Return:
                    this.ConfirmSelection();
                    break;
                case Key.Escape:
                    this._uiService.CloseDialogView(this.ViewID);
                    break;
            }
        }

        private void ItemActivated(object item)
        {
            // The activated item argument is not used; the confirmation acts on whatever
            // CurrentItem holds at that moment.
            this.ConfirmSelection();
        }


        /// <summary>
        /// Activates the filter input text box once the view is loaded.
        /// </summary>
        private void ViewLoaded()
        {
            
			// Queued at Loaded priority instead of set at once, so the focus flag changes only
			// after the dispatcher has processed its pending Loaded-priority work;
			// DispatcherHelper.UIDispatcher is only available after DispatcherHelper.Initialize
			// has run.
			DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(delegate
			{
                IsFilterFocused = true;
            }), System.Windows.Threading.DispatcherPriority.Loaded);

        }

        #endregion

        /// <summary>
        /// Nothing in this class assigns ViewID, so the code that shows the dialog must set it;
        /// both close paths pass it to CloseDialogView.
        /// </summary>
        public Guid ViewID
        {
            get
            {
                return _viewID;
            }
            set
            {
                _viewID = value;
            }
        }
    }
}
