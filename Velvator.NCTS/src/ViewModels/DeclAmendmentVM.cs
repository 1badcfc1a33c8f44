/*
 * Drives a dialog that collects a free-text reason. The view binds Reason, ConfirmCommand stays
 * disabled while the text is blank, and confirming closes the dialog through IUIViewService before
 * handing the text on. The caller sets ViewID to the dialog's id and, to receive the text,
 * ConfirmedCallbackAction. DeclCancelationVM reuses all of this unchanged.
 */
using System;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Asks for the reason of an amendment (DeclAmendmentView); Confirm hands the reason to
    /// ConfirmedCallbackAction and closes the dialog.
    /// </summary>
    public class DeclAmendmentVM : WorkspaceViewModel, IViewEditManagementViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;
        private string _viewTitle = "";
        /// <summary>
        /// Initialised through the field rather than the property, because the Reason setter calls
        /// ConfirmCommand, which stays null until the constructor has run.
        /// </summary>
        private string _reason = "";

        public DeclAmendmentVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ConfirmCommand = new RelayCommand(Confirm, () => !String.IsNullOrWhiteSpace(Reason));
            CancelCommand = new RelayCommand(() => _uiService.CloseDialogView(ViewID));
        }

        public event EventHandler EndEdit;

        public Guid ViewID { get; set; }

        public Action<string> ConfirmedCallbackAction { get; set; }

        public RelayCommand ConfirmCommand { get; set; }

        public RelayCommand CancelCommand { get; set; }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged("Reason");
                ConfirmCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// EndEdit fires before the dialog closes and the callback runs last, so listeners see the
        /// edit end first; Reason still holds the text after closing.
        /// </summary>
        private void Confirm()
        {
            if (EndEdit != null)
                EndEdit(this, EventArgs.Empty);
            _uiService.CloseDialogView(ViewID);
            if (ConfirmedCallbackAction != null)
                ConfirmedCallbackAction(Reason);
        }
    }
}
