using System;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Asks whether the release of the declaration is requested (DeclReleaseRequestView); Confirm
    /// hands the answer to ConfirmedCallbackAction and closes the dialog.
    /// </summary>
    public class DeclReleaseRequestVM : WorkspaceViewModel, IViewEditManagementViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;
        private string _viewTitle = "";
        private bool _releaseRequested;

        public DeclReleaseRequestVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ConfirmCommand = new RelayCommand(Confirm);
            CancelCommand = new RelayCommand(() => _uiService.CloseDialogView(ViewID));
        }

        public event EventHandler EndEdit;

        public Guid ViewID { get; set; }

        public Action<bool> ConfirmedCallbackAction { get; set; }

        public RelayCommand ConfirmCommand { get; set; }

        public RelayCommand CancelCommand { get; set; }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        public bool ReleaseRequested
        {
            get { return _releaseRequested; }
            set { _releaseRequested = value; RaisePropertyChanged("ReleaseRequested"); }
        }

        private void Confirm()
        {
            if (EndEdit != null)
                EndEdit(this, EventArgs.Empty);
            _uiService.CloseDialogView(ViewID);
            if (ConfirmedCallbackAction != null)
                ConfirmedCallbackAction(ReleaseRequested);
        }
    }
}
