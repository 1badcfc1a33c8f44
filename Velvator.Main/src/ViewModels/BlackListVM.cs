/*
 * Loads the black and grey list through BlackListModel and wraps it in a ListCollectionView for
 * the view, with CurrentItem as the selected row. LoadBlackList must be called before anything is
 * listed; until then BlackListItems is null. ViewID is set from outside the class and lets the
 * filter box's Escape key close the dialog through IUIViewService.
 */
using System;
using System.Windows.Data;
using System.Windows.Input;

using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;

using Velvator.MasterData;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Dialog that lists the partners on the black and grey list, opened from a new declaration.
    /// It only shows the list: Escape in the filter box closes it.
    /// </summary>
    public class BlackListVM : WorkspaceViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;
        private readonly BlackListModel _model;
        private ListCollectionView _blackList;
        private BlackList _currentItem;
        private string _viewTitle = "";

        public BlackListVM(BlackListModel model)
        {
            _model = model;
            // The UI service is taken from the service locator, so the model is the only
            // constructor argument.
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            FilterKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FilterKeyDown);
            ViewTitle = "CRNA LISTA";
        }

        public RelayCommand<KeyEventArgsConverted> FilterKeyDownCommand { get; set; }

        public ListCollectionView BlackListItems
        {
            get { return _blackList; }
            set
            {
                _blackList = value;
                RaisePropertyChanged("BlackListItems");
            }
        }

        public BlackList CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged("CurrentItem");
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

        public Guid ViewID { get; set; }

        public void LoadBlackList()
        {
            _model.LoadBlackList();
            // Each load builds a new view and replaces the previous one. Raising the property
            // change makes the bound list pick it up. A ListCollectionView needs an IList source.
            BlackListItems = new ListCollectionView(_model.BlackList);
        }

        private void FilterKeyDown(KeyEventArgsConverted e)
        {
            // All other keys are ignored, so typing in the filter box has no effect here.
            if (e.Key == Key.Escape)
            {
                _uiService.CloseDialogView(ViewID);
            }
        }
    }
}
