/*
 * Lists NCTS messages for browsing. LoadDataCommand reads them through NCTSMessageRepository into
 * the Messages collection view. Activating an item opens NCTSMessageView as a dialog, with an
 * NCTSMessageVM loaded for that message. MEF creates one shared instance and injects
 * IUIViewService through the importing constructor.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The exchanged NCTS messages (NCTSMessagesView), newest first and without the CONFIRM
    /// messages, as the declaration's message list shows them; an activated message opens its XML.
    /// </summary>
    [Export("NCTSMessagesVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NCTSMessagesVM : WorkspaceViewModel
    {
        private readonly IUIViewService _uiService;
        private ListCollectionView _messages;

        [ImportingConstructor]
        public NCTSMessagesVM(IUIViewService uiService)
        {
            _uiService = uiService;
            LoadDataCommand = new RelayCommand(LoadData);
            MessageItemActivatedCommand = new RelayCommand<object>(ShowMessageData);
        }

        public RelayCommand LoadDataCommand { get; set; }

        public RelayCommand<object> MessageItemActivatedCommand { get; set; }

        public ListCollectionView Messages
        {
            get { return _messages; }
            set { _messages = value; RaisePropertyChanged("Messages"); }
        }

        private void LoadData()
        {
            try
            {
                using (var repository = new NCTSMessageRepository())
                {
                    // Ordering by MessageID descending lists higher ids first. ToList runs the
                    // query inside the using block, before the repository is disposed.
                    Messages = new ListCollectionView(repository.All.Where(m => m.OperationType != "CONFIRM").OrderByDescending(m => m.MessageID).ToList());
                }
            }
            catch (Exception exc)
            {
                // On failure, Messages keeps its previous view.
                MessageBox.Show(exc.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowMessageData(object item)
        {
            // The message comes from the collection view's current item, not from the command
            // parameter; before the first LoadData, Messages is null and nothing opens.
            NCTSMessage message = Messages == null ? null : Messages.CurrentItem as NCTSMessage;
            if (message == null) return;
            try
            {
                // The message is loaded before the dialog is shown, so a failed load shows an
                // error instead of opening the dialog. This handler shows exc.Message rather than
                // the inner-exception text used in LoadData.
                NCTSMessageVM messageVM = new NCTSMessageVM();
                messageVM.LoadMessage(message.MessageID);
                _uiService.ShowDialogView<NCTSMessageVM>("NCTSMessageView", messageVM, ViewPosition.OwnerCenter, ViewLayout.FullScreen, 780, 800);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
