/*
 * Backs an employee list screen. LoadDataCommand reloads all employees from the repository into a
 * collection view and keeps the previously current row where it still exists. AddNewCommand and
 * EditCommand navigate the employee content region to the details view; only the edit path carries
 * the current employee's EmpID. Dependencies are taken from the service locator rather than from
 * constructor parameters. The MEF export is shared, so a single instance, with its loaded list and
 * position, serves every import of this contract.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using System.Windows.Data;
using Velvator.Model;
using GalaSoft.MvvmLight.Threading;
using System.Windows;
using Velvator.Data;
using Microsoft.Practices.Prism.Regions;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    [Export("EmployeeListVM", typeof(ViewModelBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EmployeeListVM : ViewModelBase, Microsoft.Practices.Prism.Regions.INavigationAware
    {

        #region Variables
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private ListCollectionView _employees;

        #endregion

        #region Constructors

        /// <summary>
        /// Commands are created first. Their handlers only use _regionManager when they execute,
        /// which is after the constructor has finished.
        /// </summary>
        public EmployeeListVM()
        {
            this.InitializeCommands();

            this._regionManager = CommonServiceLocator.ServiceLocator.Current.GetInstance<IRegionManager>();
            this._eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        #endregion


        public RelayCommand LoadDataCommand
        {
            get;
            set;
        }

        public RelayCommand EditCommand
        {
            get;
            set;
        }

        public RelayCommand AddNewCommand
        {
            get;
            set;
        }


        #region Public Methods
        #endregion

        #region UI Model

        #region Commands Management
        private void InitializeCommands()
        {
            this.LoadDataCommand = new RelayCommand(this.LoadEmployees);
            this.AddNewCommand = new RelayCommand(this.AddNewEmployee);
            this.EditCommand = new RelayCommand(this.EditEmployee);
        }
        #endregion

        #region UI Properties
        public ListCollectionView Employees
        {
            get
            {
                return _employees;
            }

            set
            {
                _employees = value;
                RaisePropertyChanged("Employees");
            }
        }

        /// <summary>
        /// Read directly from the view's current item, so it is null before the first load or when
        /// nothing is current. The setter needs Employees to be loaded.
        /// </summary>
        public Employee CurrentEmployee
        {
            get
            {
                return Employees == null ? null : Employees.CurrentItem as Employee;
            }
            set
            {
                Employees.MoveCurrentTo(value);
                RaisePropertyChanged("CurrentEmployee");
            }
        }

        #endregion

        #region UI Events Handling
        private void LoadEmployees()
        {
            UiServices.SetBusyState();
            try
            {
                // The position is captured before the queued reload replaces the view. It is 0
                // when no list has been loaded yet.
                var currentIndex = 0;
                if (Employees != null)
                    currentIndex = Employees.CurrentPosition;

                // The reload is queued at Background priority, so errors inside the lambda are not
                // caught by the surrounding try but by the lambda's own.
                DispatcherHelper.UIDispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
                    {
                        try
                        {
                            // The repository is disposed right after the fetch; the new view wraps
                            // the collection it returned.
                            using (EmployeeRepository rep = new EmployeeRepository())
                            {
                                Employees = new ListCollectionView(rep.GetEmployees());
                            }
                        
                            // Each reload subscribes only on the newly created view.
                            Employees.CurrentChanged += new EventHandler(Employees_CurrentChanged);

                            // Restores the previous position, or moves to the last row when that
                            // position no longer exists. Example: a previous position of 5 with 3
                            // employees reloaded calls MoveCurrentToLast and lands on row 2, while
                            // a previous position of 1 stays on row 1. A previous position of -1
                            // (nothing current) is below Count, so it is passed through unchanged.
                            if (Employees.Count == 0 || currentIndex >= Employees.Count)
                            {
                                Employees.MoveCurrentToLast();
                            }
                            else
                            {
                                Employees.MoveCurrentToPosition(currentIndex);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }), System.Windows.Threading.DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                
            }
        }

        

        void Employees_CurrentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Navigates with no query, so no EmpID reaches the details view.
        /// </summary>
        private void AddNewEmployee()
        {
            _regionManager.RequestNavigate(Velvator.Shared.RegionNames.EmployeeContentRegion, new Uri("EmployeeDetailsView", UriKind.Relative),
                                             (result) =>
                                             {
                                             });
        }

        /// <summary>
        /// When no employee is current, the command does nothing.
        /// </summary>
        private void EditEmployee()
        {
            if (CurrentEmployee == null)
                return;

            // The EmpID is added to the query of the navigation URI. This is the only difference
            // from AddNewEmployee.
            UriQuery Query = new UriQuery();
            Query.Add("EmpID", CurrentEmployee.EmpID);

            _regionManager.RequestNavigate(Velvator.Shared.RegionNames.EmployeeContentRegion, new Uri("EmployeeDetailsView" + Query.ToString(), UriKind.Relative),
                                             (result) =>
                                             {
                                             });
        }

        


        #endregion

        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Compares whole relative URIs, so a URI with a query or with another name does not reuse
        /// this instance.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return navigationContext.Uri == new Uri("EmployeeListView", UriKind.Relative);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Uri == new Uri("EmployeeListView", UriKind.Relative))
            {

            }

        }

        #endregion
    }
}
