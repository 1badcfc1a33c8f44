using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Lists the export declarations (JCI) of a period; Confirm hands the marked ones to
    /// Confirmed in a JCIImportManager.
    /// </summary>
    public class JCIImportVM : WorkspaceViewModel, IViewIdData
    {
        private readonly IUIViewService _uiService;
        private ObservableCollection<Deklaracija> _jcis = new ObservableCollection<Deklaracija>();
        private DateTime _dateFrom = DateTime.Today.AddDays(-7);
        private DateTime _dateTo = DateTime.Today;

        public JCIImportVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            SelectedJCIs = new ObservableCollection<Deklaracija>();
            LoadCommand = new RelayCommand(Load);
            ConfirmCommand = new RelayCommand(Confirm, () => SelectedJCIs.Count > 0);
            CancelCommand = new RelayCommand(() => _uiService.CloseDialogView(ViewID));
            SelectedJCIs.CollectionChanged += (s, e) => ConfirmCommand.RaiseCanExecuteChanged();
        }

        public Guid ViewID { get; set; }

        public string ViewTitle { get; set; }

        public Action<JCIImportManager> Confirmed { get; set; }

        public RelayCommand LoadCommand { get; set; }

        public RelayCommand ConfirmCommand { get; set; }

        public RelayCommand CancelCommand { get; set; }

        public ObservableCollection<Deklaracija> SelectedJCIs { get; private set; }

        public ObservableCollection<Deklaracija> JCIs
        {
            get { return _jcis; }
            set { _jcis = value; RaisePropertyChanged("JCIs"); }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set { _dateFrom = value; RaisePropertyChanged("DateFrom"); }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
            set { _dateTo = value; RaisePropertyChanged("DateTo"); }
        }

        private void Load()
        {
            try
            {
                DateTime to = DateTo.Date.AddDays(1);
                using (var repository = new JCIRepository())
                {
                    JCIs = new ObservableCollection<Deklaracija>(repository.All.Where(d => d.Datum >= DateFrom.Date && d.Datum < to).ToList());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Confirm()
        {
            _uiService.CloseDialogView(ViewID);
            if (Confirmed != null)
                Confirmed(new JCIImportManager { SelectedJCIs = SelectedJCIs.ToList() });
        }
    }
}
