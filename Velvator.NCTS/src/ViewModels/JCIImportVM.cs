/*
 * Lets the user pick JCI declarations to import. Load queries JCIRepository for the period from
 * DateFrom to DateTo, optionally narrowed by Filter, and fills JCIs. AddJCI and RemoveJCI move the
 * highlighted rows into and out of SelectedJCIs, and Confirm closes the dialog and passes a copy
 * of the selection to Confirmed. Only LoadCommand or setting DatePeriod loads the list; changing
 * the dates or Filter alone does not. ConfirmCommand follows SelectedJCIs through its
 * CollectionChanged event.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// The default period covers the last week up to today; on the 10th, for example, it starts
        /// on the 3rd.
        /// </summary>
        private DateTime _dateFrom = DateTime.Today.AddDays(-7);
        private DateTime _dateTo = DateTime.Today;

        public JCIImportVM()
        {
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            SelectedJCIs = new ObservableCollection<Deklaracija>();
            ViewTitle = "Uvoz JCI";
            // The day counts offered for DatePeriod.
            DatePeriods = new List<int> { 1, 7, 15, 30 };
            LoadCommand = new RelayCommand(Load);
            AddJCICommand = new RelayCommand(AddJCI);
            RemoveJCICommand = new RelayCommand(RemoveJCI);
            ConfirmCommand = new RelayCommand(Confirm, () => SelectedJCIs.Count > 0);
            CancelCommand = new RelayCommand(() => _uiService.CloseDialogView(ViewID));
            // Re-evaluates ConfirmCommand on each add or remove, so it enables with the first
            // selected JCI and disables when the last one is removed.
            SelectedJCIs.CollectionChanged += (s, e) => ConfirmCommand.RaiseCanExecuteChanged();
        }

        public Guid ViewID { get; set; }

        public string ViewTitle { get; set; }

        public Action<JCIImportManager> Confirmed { get; set; }

        public RelayCommand LoadCommand { get; set; }

        public RelayCommand ConfirmCommand { get; set; }

        public RelayCommand CancelCommand { get; set; }

        public RelayCommand AddJCICommand { get; set; }

        public RelayCommand RemoveJCICommand { get; set; }

        /// <summary>
        /// The JCI marked in the list of the period, and the one marked among those selected.
        /// </summary>
        public Deklaracija CurrentJCI { get; set; }

        public Deklaracija CurrentSelectedJCI { get; set; }

        /// <summary>
        /// Text that the document number or the exporter's name of a listed JCI contains.
        /// </summary>
        public string Filter { get; set; }

        public List<int> DatePeriods { get; private set; }

        /// <summary>
        /// A period of days back from DateTo: DateFrom moves to its first day and the list reloads.
        /// </summary>
        public int DatePeriod
        {
            // Write-only, and DateTo stays as it is. With DateTo on the 15th and a value of 7,
            // DateFrom becomes the 8th at midnight and the list reloads at once.
            set
            {
                DateFrom = DateTo.AddDays(-value).Date;
                Load();
            }
        }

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
                // The upper bound is the midnight after DateTo and is exclusive, so JCIs from any
                // hour of the DateTo day are included. DateTo on the 10th gives Datum below the
                // 11th at 00:00.
                DateTime to = DateTo.Date.AddDays(1);
                using (var repository = new JCIRepository())
                {
                    var query = repository.All.Where(d => d.Datum >= DateFrom.Date && d.Datum < to);
                    // An empty or null Filter loads the whole period.
                    if (!string.IsNullOrEmpty(Filter))
                    {
                        query = query.Where(d => d.BrojDokumenta.Contains(Filter) || d.RUB2P2.Contains(Filter));
                    }
                    // Replacing JCIs raises PropertyChanged; the JCIs already in SelectedJCIs are
                    // left as they are.
                    JCIs = new ObservableCollection<Deklaracija>(query.ToList());
                }
            }
            catch (Exception ex)
            {
                // On failure, JCIs keeps its previous content.
                MessageBox.Show(ex.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void AddJCI()
        {
            // Duplicates are judged by BrojDokumenta, not by reference, so a reloaded copy of an
            // already selected JCI is refused.
            if (CurrentJCI != null && !SelectedJCIs.Any(d => d.BrojDokumenta == CurrentJCI.BrojDokumenta))
                SelectedJCIs.Add(CurrentJCI);
        }

        private void RemoveJCI()
        {
            if (CurrentSelectedJCI != null)
                SelectedJCIs.Remove(CurrentSelectedJCI);
        }

        private void Confirm()
        {
            // The dialog closes before Confirmed runs. ToList gives the manager its own list, so
            // later changes to SelectedJCIs do not reach it.
            _uiService.CloseDialogView(ViewID);
            if (Confirmed != null)
                Confirmed(new JCIImportManager { SelectedJCIs = SelectedJCIs.ToList() });
        }
    }
}
