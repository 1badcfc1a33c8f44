/*
 * Backs a small dialog that asks for a print title. The user edits Title, and Confirm hands it to
 * ConfirmedCallbackAction and closes the dialog, while Cancel or Escape closes it without calling
 * back. Closing goes through the UI view service using ViewID, which whoever opens the dialog has
 * to set.
 */
using Velvator.Model;
using Velvator.Shared;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using CommonServiceLocator;
using System;
using System.ComponentModel.Composition;

namespace Velvator.Printing
{
    public class PrintTitleVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;
        private string _title;
        private string _viewTitle = "";

        /// <summary>
        /// Commands are created before the service lookup; ServiceLocator.Current must already
        /// provide an IUIViewService, or construction throws.
        /// </summary>
        public PrintTitleVM()
        {
            InitializeCommands();


            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
        }

        public RelayCommand ConfirmCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }
        public Action<string> ConfirmedCallbackAction { get; set; }


        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        private void InitializeCommands()
        {
            ConfirmCommand = new RelayCommand(Confirm);
            CancelCommand = new RelayCommand(Cancel);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
        }

        /// <summary>
        /// The callback runs before the dialog closes, so if it throws, the dialog stays open and
        /// the message appears in an error box instead.
        /// </summary>
        private void Confirm()
        {
            try
            {
                if (ConfirmedCallbackAction != null) ConfirmedCallbackAction(Title);
                _uiService.CloseDialogView(ViewID);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK,
                                    System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Only Escape is handled here; every other key is ignored.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Escape:
                    Cancel();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Closes without invoking the callback, so the caller receives no title.
        /// </summary>
        private void Cancel()
        {
            _uiService.CloseDialogView(ViewID);
        }

        public void Dispose()
        {
            
        }

        public event EventHandler EndEdit;

        public Guid ViewID { get; set; }
    }
}
