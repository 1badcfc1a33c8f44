/*
 * The guarantee query request dialog binds to this view model. It holds one GMSGQueryRequest,
 * taken from or created by its own GQRequestRepository, and exposes the fields of that request's
 * first query for binding. Save first runs the data-annotation checks on GRN and AccessCode and
 * puts their messages into _validationErrors; it reaches the repository only when none are left.
 * The IDataErrorInfo indexer reads the same dictionary, which is how the view shows those
 * messages. Dispose releases the repository that the instance owns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Edits one guarantee query request (one query for one guarantee). CreateNew or LoadRequest
    /// must run before the view uses it. A request answered by ND037A (status "037") also holds
    /// its response.
    /// </summary>
    public class GQueryRequestVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        private readonly IUIViewService _uiService;
        /// <summary>
        /// Holds the validation messages by property name. ValidateProperty fills it and the
        /// indexer reads it. An empty dictionary means the last validation passed.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();
        /// <summary>
        /// The request is created or loaded through this repository and saved through it again, so
        /// one instance has to serve the whole dialog.
        /// </summary>
        private GQRequestRepository _repository = new GQRequestRepository();
        private string _viewTitle = "";

        public event EventHandler EndEdit;

        public GQueryRequestVM()
        {
            // CanSave reads GQRequest.StatusID with no null check, so the save command relies on
            // CreateNew or LoadRequest having set GQRequest before it is queried.
            SaveCommand = new RelayCommand(Save, () => CanSave);
            CancelCommand = new RelayCommand(Cancel);
            // Enabled only after LoadRequest has built a Response for a request in status "037".
            ShowResponseCommand = new RelayCommand(ShowResponse, () => Response != null);

            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

            ViewTitle = "Upit u stanje garancije";
        }

        #region Properties

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand ShowResponseCommand { get; set; }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// As for access-code requests, only a new ("000") or refused ("906") request is saved.
        /// </summary>
        public bool CanSave
        {
            // Any other status, such as "037" once the response has arrived, disables saving.
            get { return GQRequest.StatusID == "000" || GQRequest.StatusID == "906"; }
        }

        public GMSGQueryRequest GQRequest { get; set; }

        public GMSGQuery Query
        {
            // The request holds a collection of queries, but only the first one is edited here.
            // With no request or an empty collection this is null, and the getters below return
            // their defaults.
            get { return GQRequest == null ? null : GQRequest.GMSGQueries.FirstOrDefault(); }
        }

        /// <summary>
        /// The ND037A response, when the request has one; null otherwise.
        /// </summary>
        public GQueryResponseVM Response { get; set; }

        public string RequestID
        {
            get { return GQRequest == null ? "" : GQRequest.RequestID; }
        }

        public string StatusID
        {
            get { return GQRequest == null ? "" : GQRequest.StatusID; }
        }

        /// <summary>
        /// ValidateProperty reads this attribute through Validator.TryValidateProperty. Because
        /// AllowEmptyStrings is false, the empty string that CreateNew starts with fails and
        /// produces this message.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "GRN je obavezan!")]
        public string GRN
        {
            get { return Query == null ? "" : Query.GRN; }
            // The setters write straight into the query entity and dereference Query, so they need
            // a request that has been created or loaded.
            set { Query.GRN = value; RaisePropertyChanged("GRN"); }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Pristupni kod je obavezan!")]
        public string AccessCode
        {
            get { return Query == null ? "" : Query.AccessCode; }
            set { Query.AccessCode = value; RaisePropertyChanged("AccessCode"); }
        }

        public byte QueryType
        {
            get { return Query == null ? (byte)0 : Query.QueryType; }
            set { Query.QueryType = value; RaisePropertyChanged("QueryType"); }
        }

        public DateTime QueryFrom
        {
            // Without a query the date fields read as DateTime.MinValue, not as null.
            get { return Query == null ? DateTime.MinValue : Query.QueryFrom; }
            set { Query.QueryFrom = value; RaisePropertyChanged("QueryFrom"); }
        }

        public DateTime QueryTo
        {
            get { return Query == null ? DateTime.MinValue : Query.QueryTo; }
            set { Query.QueryTo = value; RaisePropertyChanged("QueryTo"); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new request in status "000" with one query, set as GListVM sets the query it sends:
        /// the ID is "02GMS" + ddMMyyHHmmss, the period the last 15 days up to tomorrow.
        /// </summary>
        public void CreateNew()
        {
            DateTime now = DateTime.Now;
            // The format gives 12 digits: day, month, two-digit year, then hour, minute and second
            // on a 24-hour clock. The ID therefore changes only once per second.
            string iD = "02GMS" + now.ToString("ddMMyyHHmmss");

            GQRequest = _repository.CreateNew();
            GQRequest.RequestID = iD;
            GQRequest.RequesterTIN = ApplicationContext.Current.CompanyData.CompanyTIN;
            GQRequest.RequesterRole = "principal";
            GQRequest.StatusID = "000";
            GQRequest.StatusDT = now;
            GQRequest.EmpID = ApplicationContext.Current.User.EmpID;

            // The query carries the request's ID, which ties the two together. Its period starts
            // 15 days back and ends one day ahead of now.
            GQRequest.GMSGQueries.Add(new GMSGQuery()
            {
                RequestID = iD,
                GRN = "",
                AccessCode = "",
                QueryType = 1,
                QueryFrom = now.AddDays(-15),
                QueryTo = now.AddDays(1),
                PrincipalTIN = ApplicationContext.Current.CompanyData.CompanyTIN
            });
        }

        public void LoadRequest(string requestID)
        {
            // The next line reads StatusID, so the repository must return a request for this ID.
            GQRequest = _repository.GetGQRequestFull(requestID);

            // Only status "037" gets a Response. For any other status Response keeps its current
            // value, which is null on a fresh instance.
            if (GQRequest.StatusID == "037")
            {
                Response = new GQueryResponseVM();
                Response.ViewTitle = "Odgovor na upit: " + requestID;
                Response.LoadData(requestID);
            }
        }

        private void Save()
        {
            try
            {
                // If validation fails, the method returns before saving and leaves the messages
                // for the view. Any exception from validating or saving is shown in a message box
                // and is not rethrown.
                if (!ValidateData()) return;
                _repository.Save(false);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Greška", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private bool ValidateData()
        {
            ValidateProperty(GRN, "GRN");
            ValidateProperty(AccessCode, "AccessCode");

            // An empty property name tells WPF that every property changed. The bindings then ask
            // the indexer again and show or clear the messages for both fields at once.
            RaisePropertyChanged("");
            return _validationErrors.Count == 0;
        }

        private void ValidateProperty(object value, string propertyName)
        {
            // The old entry is removed first. This lets a property that is now valid clear its
            // message, and it stops Add below from throwing on a duplicate key.
            _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();
            // MemberName picks which property's attributes are checked. The value is passed in
            // explicitly and is not read back from the property.
            ValidationContext context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, results.Select(r => r.ErrorMessage).ToList());
            }
        }

        private void ShowResponse()
        {
            // The existing Response instance is passed as the dialog's view model, at a fixed size
            // of 840 by 620.
            _uiService.ShowDialogView<GQueryResponseVM>("GQueryResponseView", Response, ViewPosition.TopStatic,
                ViewLayout.Default, 840, 620);
        }

        private void Cancel()
        {
            // Closes without saving. Values the setters already wrote into the entity stay in it.
            _uiService.CloseDialogView(ViewID);
        }

        public void Dispose()
        {
            _repository.Dispose();
        }

        #endregion

        public Guid ViewID { get; set; }

        public string Error
        {
            // There is no object-level error; messages exist only per property.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // A null or empty name, or a property with no messages, returns null, which WPF
                // treats as valid. Several messages are joined with newlines.
                if (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    return null;

                return string.Join(Environment.NewLine, _validationErrors[propertyName]);
            }
        }
    }
}
