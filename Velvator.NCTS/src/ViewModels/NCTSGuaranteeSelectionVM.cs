/*
 * Drives a dialog that lists guarantees held by a GuaranteeModel, lets the user add, delete and
 * save them, and reports the chosen one through the GuaranteeSelected callback. LoadData queues
 * the model load on the UI dispatcher and wraps the model's list in a new ListCollectionView; add
 * and delete rebuild that view the same way after changing the model. Key commands from the view
 * send F2 in the table to a code list dialog for the guarantee type, F7 to adding a row, Enter in
 * the filter or item activation to confirming the choice, and Escape to closing the dialog named
 * by ViewID. Errors are shown in message boxes and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Velvator.Shared;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using Velvator.Model;
using Velvator.MasterData;

namespace Velvator.ViewModels
{
    public class NCTSGuaranteeSelectionVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        /// <summary>
        /// Resolved in the constructor; used to open the code list dialog and to close this dialog
        /// by ViewID.
        /// </summary>
        private IUIViewService _uiService;
        /// <summary>
        /// Owns the guarantee list; every rebuild of Guarantees wraps _model.Guarantees.
        /// </summary>
        private GuaranteeModel _model = new GuaranteeModel();
        private bool _isGuaranteesFocused = false;
        private bool _isFilterFocused = false;
        private ListCollectionView _guarantees = null;
        private NCTSGuarantee _currentItem = null;
        private string _viewTitle = "";

        public NCTSGuaranteeSelectionVM()
        {
            InitializeCommands();
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ViewTitle = "GARANCIJE";
        }

        /// <summary>
        /// Called with the GRN and Descr of the chosen guarantee when a selection is confirmed; it
        /// may be left null, which ConfirmSelection checks.
        /// </summary>
        public Action<string, string> GuaranteeSelected { get; set; }

        public RelayCommand AddNewCommand { get; set; }
        public RelayCommand DeleteCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }
        public RelayCommand<object> ItemActivatedCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> TableKeyDownCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands()
        {
            AddNewCommand = new RelayCommand(AddNewGuarantee);
            DeleteCommand = new RelayCommand(DeleteGuarantee);
            SaveCommand = new RelayCommand(SaveChanges);
            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);
            TableKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(TableKeyDown);
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ItemActivatedCommand = new RelayCommand<object>(ItemActivated);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        public string ViewTitle
        {
            get
            {
                return _viewTitle;
            }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public bool IsGuaranteesFocused
        {
            get
            {
                return _isGuaranteesFocused;
            }
            set
            {
                _isGuaranteesFocused = value;
                RaisePropertyChanged("IsGuaranteesFocused");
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

        public ListCollectionView Guarantees
        {
            get
            {
                return _guarantees;
            }
            set
            {
                _guarantees = value;
                RaisePropertyChanged("Guarantees");
            }
        }

        public NCTSGuarantee CurrentItem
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

        /// <summary>
        /// The load is queued rather than run here, so Guarantees still holds its earlier value
        /// when this method returns.
        /// </summary>
        public void LoadData()
        {
            LoadGuarantees();
        }

        private void AddNewGuarantee()
        {
            try
            {
                _model.AddNew();
                // A new view is assigned so that bound controls get a PropertyChanged for
                // Guarantees and pick up the changed list.
                Guarantees = new ListCollectionView(_model.Guarantees);
                // Setting false and then true raises a change with the value true even when it was
                // already true, so the view can move focus to the grid again.
                IsGuaranteesFocused = false;
                IsGuaranteesFocused = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void DeleteGuarantee()
        {
            try
            {
                // Deleting needs a selected item; without one only a warning is shown.
                if (CurrentItem == null)
                {
                    MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The dialog offers only Yes and No, so anything but No goes on to delete.
                if (MessageBox.Show("Brište garanciju?", "Potvrdi", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }

                // The removal is saved at once, whereas a row added by AddNewGuarantee waits for
                // SaveChanges.
                _model.Guarantees.Remove(CurrentItem);
                _model.SaveChanges();
                Guarantees = new ListCollectionView(_model.Guarantees);
                IsGuaranteesFocused = false;
                IsGuaranteesFocused = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void SaveChanges()
        {
            try
            {
                _model.SaveChanges();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void LoadGuarantees()
        {
            // Runs on the UI thread at Background priority, after pending work of higher priority
            // such as layout and rendering.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(delegate
            {
                try
                {
                    _model.LoadGuarantees();
                    Guarantees = new ListCollectionView(_model.Guarantees);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// The key has the form type#table#column, and missing parts become empty strings; for
        /// example "GuaranteeTypes#Guarantees" gives type GuaranteeTypes, table Guarantees and an
        /// empty column. Split always returns at least one element, so the first part is always
        /// present.
        /// </summary>
        private void ProcessTableF2(string codelistKey)
        {
            var codes = codelistKey.Split('#');
            var codeListType = codes.Count() > 0 ? codes[0] : "";
            var tableID = codes.Count() > 1 ? codes[1] : "";
            var columnID = codes.Count() > 2 ? codes[2] : "";

            ShowTableCodeList(codeListType, tableID, columnID);
        }

        private void ShowTableCodeList(string codeListID, string tableID, string columnID)
        {
            try
            {
                var model = new CodeListSelectionVM();
                model.SetupCodeList(codeListID);
                // The callback gets the picked code c and its description d; only the table
                // "Guarantees" acts on it, and a selection for any other table is ignored.
                model.CodeSelected = delegate(string c, string d)
                {
                    switch (tableID)
                    {
                        case "Guarantees":
                            SetGuaranteeType(codeListID, c);
                            break;
                    }
                };

                _uiService.ShowDialogView("CodeListView", model, ViewPosition.RightCenter, ViewLayout.Position, ViewID, 0, 0);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Writes to the collection view's current item, not the CurrentItem property, and only
        /// when the code list is GuaranteeTypes.
        /// </summary>
        private void SetGuaranteeType(string codeListType, string code)
        {
            var crn = Guarantees.CurrentItem as NCTSGuarantee;

            if (crn != null)
            {
                if (codeListType == "GuaranteeTypes")
                    crn.GType = code.ToString();
            }
        }

        /// <summary>
        /// At view level only Escape has an effect; the F2, F4 and F3 cases do nothing.
        /// </summary>
        private void ViewKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    break;
                case Key.F4:
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
                case Key.F3:
                    break;
            }
        }

        private void TableKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.F2:
                    // SenderFieldID of the field that had focus carries the code list key parsed
                    // by ProcessTableF2.
                    ProcessTableF2(e.SenderFieldID);
                    break;
                case Key.F4:
                    break;
                case Key.F7:
                    AddNewGuarantee();
                    break;
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
                case Key.F3:
                    break;
            }
        }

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
        /// After a successful selection the callback runs before the dialog closes; after the
        /// warning the dialog stays open.
        /// </summary>
        private void ConfirmSelection()
        {
            if (CurrentItem == null)
            {
                MessageBox.Show("Niste izabrali stavku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                if (GuaranteeSelected != null)
                    GuaranteeSelected(CurrentItem.GRN, CurrentItem.Descr);

                _uiService.CloseDialogView(ViewID);
            }
        }

        private void ItemActivated(object item)
        {
            ConfirmSelection();
        }

        private void ViewLoaded()
        {
            // Loaded priority delays setting focus until the view has finished loading, so the
            // filter box can take it.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(delegate
            {
                IsFilterFocused = true;
            }), DispatcherPriority.Loaded);
        }

        public void Dispose()
        {
        }

        #region IViewEditManagementViewModel Members

        public event EventHandler EndEdit;

        #endregion

        #region IViewIdData Members

        /// <summary>
        /// Identifies this dialog to the UI service when it opens the code list dialog and when it
        /// closes itself.
        /// </summary>
        public Guid ViewID { get; set; }

        #endregion
    }
}
