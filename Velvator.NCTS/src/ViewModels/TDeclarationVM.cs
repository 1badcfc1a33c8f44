/*
 * A workspace view model for editing a declaration: it holds flags for which sections are shown,
 * active and focused, a repository, validation error storage and a large set of relay commands.
 * The constructor sets up the commands, shows and activates the header section, resolves three
 * services from the service locator and subscribes to the event aggregator. Every property change
 * other than Saved and NotSaved is re-announced as changes to Saved and NotSaved, so bindings to
 * those two stay current whenever any field is edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using Velvator.Controls;
using Velvator.Data;

using Velvator.MasterData;
using Velvator.Model;
using Velvator.NCTS;
using Velvator.Shared;

using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Telerik.Windows.Controls;

using IEventAggregator = Microsoft.Practices.Prism.Events.IEventAggregator;

namespace Velvator.ViewModels
{
    public partial class TDeclarationVM : WorkspaceViewModel, IDisposable,
        IViewEditManagementViewModel, IViewIdData,
        IClosingHandlerViewModel, IPopupInfoViewModel, IDataErrorInfo, IEventMessagesViewModel
    {
        #region private fields
        /// <summary>
        /// Resolved once in the constructor from the service locator; being readonly, they can be
        /// assigned nowhere else.
        /// </summary>
        private readonly IUIViewService _uiService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICalculatorService _calculatorService;
        #endregion

        #region Visible & Active properties
        /// <summary>
        /// The header flags are set through the IsHeaderVisible and IsHeaderActive properties, not
        /// these fields, before the change handler is attached.
        /// </summary>
        bool _isHeaderVisible;
        bool _isItemsVisible;
        bool _isSecurityVisible;

        bool _isHeaderActive;
        bool _isItemsActive;
        bool _isSecurityActive;

        bool _isItemsNavigationVisible;

        bool _isNavigationFocused;
        bool _isItemFocused;
        bool _isCOTableFocused;
        bool _isGuaranteesFocused;
        bool _isDocumentsFocused;
        bool _isPrevDocFocused;
        bool _isPackagesFocused;
        bool _isContainersFocused;
        #endregion

        bool _isDataExchangeEnabled;
        string _fieldDisplayInfo;
        int _messageStatus;

        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so it exists
        /// before the commands are set up.
        /// </summary>
        private DeclarationRepository _repository = new DeclarationRepository();

        #region Commands
        /// <summary>
        /// Commands are auto-properties with public setters and stay null until assigned; the
        /// constructor calls InitializeCommands before anything else.
        /// </summary>
        public RelayCommand ShowHeaderCommand { get; set; }

        public RelayCommand ShowItemsCommand { get; set; }

        public RelayCommand ShowSecurityCommand { get; set; }

        public RelayCommand SaveCommand { get; set; }

        public RelayCommand CopyCommand { get; set; }

        public RelayCommand LoadCommand { get; set; }

        public RelayCommand PrintCommand { get; set; }

        public RelayCommand PrintPrevRefsCommand { get; set; }

        public RelayCommand PrintDocumentsCommand { get; set; }

        public RelayCommand SerializeCommand { get; set; }

        public RelayCommand ShowErrorsCommand { get; set; }

        public RelayCommand ShowInternaryCommand { get; set; }

        public RelayCommand ShowSealsCommand { get; set; }

        public RelayCommand ShowCOTransitCommand { get; set; }

        public RelayCommand ValidateDataCommand { get; set; }

        public RelayCommand AddNewItemCommand { get; set; }

        public RelayCommand DeleteItemCommand { get; set; }

        public RelayCommand ShowFirstItemCommand { get; set; }

        public RelayCommand ShowPrevItemCommand { get; set; }

        public RelayCommand ShowNextItemCommand { get; set; }

        public RelayCommand ShowLastItemCommand { get; set; }

        public RelayCommand ShowGoodsItemsCommand { get; set; }

        public RelayCommand AddNewGuaranteeCommand { get; set; }

        public RelayCommand DeleteGuaranteeCommand { get; set; }

        public RelayCommand AddNewTransitCOCommand { get; set; }

        public RelayCommand DeleteTransitCOCommand { get; set; }

        public RelayCommand AddNewItineraryCommand { get; set; }

        public RelayCommand DeleteItineraryCommand { get; set; }

        public RelayCommand AddNewSealCommand { get; set; }

        public RelayCommand DeleteSealCommand { get; set; }

        public RelayCommand AddNewPrevReferenceCommand { get; set; }

        public RelayCommand DeletePrevReferenceCommand { get; set; }

        public RelayCommand AddNewDocumentCommand { get; set; }

        public RelayCommand DeleteDocumentCommand { get; set; }

        public RelayCommand AddNewSpecMntCommand { get; set; }

        public RelayCommand DeleteSpecMntCommand { get; set; }

        public RelayCommand AddNewPackageCommand { get; set; }

        public RelayCommand DeletePackageCommand { get; set; }

        public RelayCommand AddNewContainerCommand { get; set; }

        public RelayCommand DeleteContainerCommand { get; set; }

        public RelayCommand AddNewSGICommand { get; set; }

        public RelayCommand DeleteSGICommand { get; set; }

        public RelayCommand MoveDocumentUpCommand { get; set; }

        public RelayCommand MoveDocumentDownCommand { get; set; }

        public RelayCommand MovePrevRefUpCommand { get; set; }

        public RelayCommand MovePrevRefDownCommand { get; set; }

        public RelayCommand CopyPrevRefCommand { get; set; }

        public RelayCommand PastePrevRefCommand { get; set; }

        public RelayCommand CopyDocumentCommand { get; set; }

        public RelayCommand PasteDocumentCommand { get; set; }

        public RelayCommand CopyConsigneeCommand { get; set; }

        public RelayCommand CopyConsignorCommand { get; set; }

        public RelayCommand CopyGIConsigneeCommand { get; set; }

        public RelayCommand CopyGIConsignorCommand { get; set; }

        public RelayCommand CreateSendMessageCommand { get; set; }

        public RelayCommand NCTSExchangeDataCommand { get; set; }

        public RelayCommand CreateUpdateMessageCommand { get; set; }
        #endregion



        /// <summary>
        /// Steps run in this order: commands, header state, services, change handler, data exchange
        /// flag, event subscriptions. The header flags are set before FieldTextChanged is attached,
        /// so those two assignments cannot reach it. The data exchange flag is set afterwards, so
        /// any notification it raises does pass through the handler.
        /// </summary>
        public TDeclarationVM()
        {
            InitializeCommands();

            IsHeaderVisible = true;
            IsHeaderActive = true;

            // ServiceLocator.Current requires a locator provider to be set before this view model
            // is created, or resolution throws.
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _calculatorService = ServiceLocator.Current.GetInstance<ICalculatorService>();

            // The object listens to its own PropertyChanged event, so every notification it raises
            // goes through FieldTextChanged.
            PropertyChanged += FieldTextChanged;

            IsDataExchangeEnabled = true;
            // Called last, after the aggregator field has been assigned.
            SubscribeEventAggregator();
        }

        /// <summary>
        /// Raising Saved re-enters this handler, because it is attached to the same event. The two
        /// early returns stop that loop. For example, a change to ViewTitle raises Saved, which
        /// calls back in with "Saved" and returns at once; NotSaved then does the same. Without the
        /// guards each raise would trigger another, until the stack overflowed. A null or empty
        /// property name matches neither guard, so it also re-raises both.
        /// </summary>
        private void FieldTextChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Saved")
                return;
            if (e.PropertyName == "NotSaved")
                return;

            RaisePropertyChanged("Saved");
            RaisePropertyChanged("NotSaved");
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Maps a property name to its error messages. Keys use the default case-sensitive string
        /// comparison. The readonly reference means the same dictionary is kept for the object's
        /// lifetime, though its contents can change.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        string _viewTitle = "";

        #endregion

    }
}
