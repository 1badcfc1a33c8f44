/*
 * Shows a read-only dialog with the name, description and rule list of one field, all taken from
 * DocSettingsCatalog by field id. Loading is queued on the UI dispatcher at background priority,
 * so the properties are still empty when the constructor returns and are filled later. Pressing
 * Escape closes the dialog through the UI service using ViewID, which must be set by whoever shows
 * the view.
 */
#region

using System;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Velvator.Shared;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velvator.ReferenceData;
using CommonServiceLocator;

#endregion

namespace Velvator.ViewModels
{
    public class FieldInfoVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;

        private string _viewTitle = "";
        private string _fieldName;
        private string _fieldDescription;
        public event EventHandler EndEdit;


        public FieldInfoVM(string fieldID)
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            InitializeCommands();
            LoadData(fieldID);
        }


        private void InitializeCommands()
        {
            ViewKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(ViewKeyDown);
        }

        public RelayCommand<KeyEventArgsConverted> ViewKeyDownCommand { get; set; }


        #region Properties

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value;
                RaisePropertyChanged("FieldName");
            }
        }


        public string FieldDescription
        {
            get { return _fieldDescription; }
            set
            {
                _fieldDescription = value;
                RaisePropertyChanged("FieldDescription");
            }
        }

        /// <summary>
        /// This auto-property raises no change notification of its own. It is assigned before
        /// RefreshAllFields is called.
        /// </summary>
        public ListCollectionView Rules
        {
            get; set;
        }
        #endregion



        private void LoadData(string fieldID)
        {
            // BeginInvoke returns at once, so the catalog is read after construction on the UI
            // thread, where the ListCollectionView can be created. If a catalog call throws,
            // properties assigned before it keep their values and the later ones stay unset.
            DispatcherHelper.UIDispatcher.BeginInvoke((System.Threading.ThreadStart) delegate
            {
                try
                {
                    FieldName = DocSettingsCatalog.Current.GetFieldName(fieldID);
                    FieldDescription = DocSettingsCatalog.Current.GetFieldDescription(fieldID);
                    Rules = new ListCollectionView(DocSettingsCatalog.Current.GetRulesForField(fieldID));

                    RefreshAllFields();
                }
                catch (Exception)
                {

                }
            }, DispatcherPriority.Background);
        }

        private void ViewKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    break;
                // Only Escape has an effect here. Return is matched but does nothing.
                case Key.Escape:
                    _uiService.CloseDialogView(ViewID);
                    break;
            }
        }


        public void Dispose()
        {
        }

        #region IViewIdData Members

        public Guid ViewID
        {
            get; set;
        }

        #endregion
    }

}
