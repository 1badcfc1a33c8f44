/*
 * Collects search criteria for declarations in a dialog and turns them into one LINQ predicate
 * over Declaration. Each bound property stores one criterion and raises change notifications.
 * Properties that hold a code also expose a description read from the reference-data catalog.
 * Confirming raises EndEdit, then builds the predicate by ANDing one clause per non-empty
 * criterion onto an always-true start. It passes the predicate to the FilterSelected callback and
 * closes the dialog through the UI view service, unless no clause was added. Pressing F2 in a
 * field opens a code-list dialog, and the chosen code is written back into the matching property
 * by reflection.
 */
using System;
using System.Linq;
using Velvator.Shared;
using Velvator.Model;
using System.Linq.Expressions;
using System.Reflection;
using CommonServiceLocator;
using System.Windows;
using System.Threading;
using LinqKit;
using Velvator.ReferenceData;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Velvator.ViewModels
{
    public class TDeclarationFilterVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        /// <summary>
        /// Resolved once in the constructor; used both to close this dialog and to open the
        /// code-list dialog as its child.
        /// </summary>
        private readonly IUIViewService _uiService;
        private string _viewTitle = "";
        private bool _isDateFromFocused = false;
        /// <summary>
        /// Null means no lower bound; the DateFrom setter sets it to null whenever the entered text
        /// fails to parse.
        /// </summary>
        private DateTime? _dateFrom = null;
        /// <summary>
        /// Null means no upper bound; when set, the query compares against the end of that day, not
        /// its midnight.
        /// </summary>
        private DateTime? _dateTo = null;
        private string _lrn = null;
        private string _mrn = null;
        private string _declType = null;
        private string _statusID = null;
        private bool _simplProcDept = false;
        private string _description = null;
        private string _position = null;
        private string _identMeanDept = null;
        private string _principalName = null;
        private string _consignorName = null;
        private string _consigneeName = null;
        /// <summary>
        /// Holds the departure office code as stored by the CODept setter, including the "RS0"
        /// prefix that setter adds to five-character entries.
        /// </summary>
        private string _coDept = null;
        private string _coDest = null;
        private string _countryDispatch = null;
        private string _countryDestination = null;
        private string _grn = null;
        private string _giConsignorName = null;
        private string _giConsigneeName = null;
        private string _giGoodsDesc = null;
        private string _giCommodityCode = null;
        private string _giCountryDispatch = null;
        private string _giCountryDest = null;

        /// <summary>
        /// Raised at the start of ConfirmFilter, before any criterion is read, so a subscriber can
        /// still update the properties that the predicate uses.
        /// </summary>
        public event EventHandler EndEdit;

        public RelayCommand ConfirmCommand { get; set; }
        public RelayCommand ClearCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand<string> ShowCodeListCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }
        public RelayCommand<FieldInfoEventArgsConverted> FieldEnterCommand { get; set; }
        public RelayCommand<FieldInfoEventArgsConverted> FieldLeaveCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        /// <summary>
        /// The callback receives the finished predicate only when the user confirms with at least
        /// one criterion; cancelling never invokes it.
        /// </summary>
        public TDeclarationFilterVM(Action<Expression<Func<Declaration, bool>>> callback)
        {
            InitializeCommands();
            FilterSelected = callback;
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            ViewTitle = "PRETRAGA DOKUMENATA";
        }


        private void InitializeCommands()
        {
            ConfirmCommand = new RelayCommand(ConfirmFilter);
            ClearCommand = new RelayCommand(ClearFilter);
            CancelCommand = new RelayCommand(Cancel);
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
            FieldEnterCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldEnter);
            FieldLeaveCommand = new RelayCommand<FieldInfoEventArgsConverted>(FieldLeave);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        /// <summary>
        /// Holds the constructor's callback; it is public and settable, so replacing it or setting
        /// it to null changes or suppresses what ConfirmFilter delivers.
        /// </summary>
        public Action<Expression<Func<Declaration, bool>>> FilterSelected { get; set; }
        /// <summary>
        /// Toggled by ViewLoaded to raise a change notification after the view has loaded.
        /// </summary>
        public bool IsDateFromFocused
        {
            get { return _isDateFromFocused; }
            set 
            { 
                _isDateFromFocused = value;
                RaisePropertyChanged("IsDateFromFocused");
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
        /// <summary>
        /// Shows the date as dd.MM.yyyy text and drops the time part on display. The setter parses
        /// with DateTime.TryParse under the current culture. Any text it rejects, including the
        /// empty string that ClearFilter writes, clears the bound to null, and the notification
        /// then redisplays an empty box.
        /// </summary>
        public string DateFrom
        {
            get { return _dateFrom.HasValue ? _dateFrom.Value.Date.ToString("dd.MM.yyyy") : ""; }
            set
            {
                DateTime d;
                if (DateTime.TryParse(value, out d))
                    _dateFrom = d;
                else
                    _dateFrom = null;
                RaisePropertyChanged("DateFrom");
            }
        }
        /// <summary>
        /// Same text round trip as DateFrom; the stored value may keep a time part from the parsed
        /// text, but GenerateQueryCondition only uses its date.
        /// </summary>
        public string DateTo
        {
            get { return _dateTo.HasValue ? _dateTo.Value.Date.ToString("dd.MM.yyyy") : ""; }
            set
            {
                DateTime d;
                if (DateTime.TryParse(value, out d))
                    _dateTo = d;
                else
                    _dateTo = null;
                RaisePropertyChanged("DateTo");
            }
        }
        public string LRN
        {
            get { return _lrn; }
            set
            {
                _lrn = value;
                RaisePropertyChanged("LRN");
            }
        }
        public string MRN
        {
            get { return _mrn; }
            set
            {
                _mrn = value;
                RaisePropertyChanged("MRN");
            }
        }
        public string DeclType
        {
            get { return _declType; }
            set
            {
                _declType = value;
                RaisePropertyChanged("DeclType");
            }
        }
        public string StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
                RaisePropertyChanged("StatusID");
            }
        }
        public bool SimplProcDept
        {
            get { return _simplProcDept; }
            set
            {
                _simplProcDept = value;
                RaisePropertyChanged("SimplProcDept");
            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }
        public string Position
        {
            get { return _position; }
            set
            {
                _position = value;
                RaisePropertyChanged("Position");
            }
        }
        public string IdentMeanDept
        {
            get { return _identMeanDept; }
            set
            {
                _identMeanDept = value;
                RaisePropertyChanged("IdentMeanDept");
            }
        }
        public string PrincipalName
        {
            get { return _principalName; }
            set
            {
                _principalName = value;
                RaisePropertyChanged("PrincipalName");
            }
        }
        public string ConsignorName
        {
            get { return _consignorName; }
            set
            {
                _consignorName = value;
                RaisePropertyChanged("ConsignorName");
            }
        }
        public string ConsigneeName
        {
            get { return _consigneeName; }
            set
            {
                _consigneeName = value;
                RaisePropertyChanged("ConsigneeName");
            }
        }
        /// <summary>
        /// A five-character entry gets the "RS0" prefix, so "12345" is stored as "RS012345"; other
        /// lengths, including the empty string, are kept as entered. The setter reads value.Length,
        /// so it expects a non-null string. CODeptDescr is notified as well because it is computed
        /// from this value.
        /// </summary>
        public string CODept
        {
            get { return _coDept; }
            set
            {
                _coDept = value.Length == 5 ? "RS0" + value : value;
                RaisePropertyChanged("CODept");
                RaisePropertyChanged("CODeptDescr");
            }
        }
        /// <summary>
        /// Computed on every read by a linear search of the customs offices in the reference
        /// catalog; returns the empty string when the code is null, empty or unknown.
        /// </summary>
        public string CODeptDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == CODept);
                return temp != null ? temp.Descr : "";
            }
        }
        /// <summary>
        /// Same prefix rule as CODept, applied to the destination office, with CODestDescr notified
        /// alongside.
        /// </summary>
        public string CODest
        {
            get { return _coDest; }
            set
            {
                _coDest = value.Length == 5 ? "RS0" + value : value;
                RaisePropertyChanged("CODest");
                RaisePropertyChanged("CODestDescr");
            }
        }
        public string CODestDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == CODest);
                return temp != null ? temp.Descr : "";
            }
        }
        /// <summary>
        /// Country code; its description property is notified with it so a label bound to
        /// CountryDispatchDescr refreshes.
        /// </summary>
        public string CountryDispatch
        {
            get { return _countryDispatch; }
            set
            {
                _countryDispatch = value;
                RaisePropertyChanged("CountryDispatch");
                RaisePropertyChanged("CountryDispatchDescr");
            }
        }
        /// <summary>
        /// Looks the code up in the catalog's country list and returns the empty string when
        /// nothing matches.
        /// </summary>
        public string CountryDispatchDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == CountryDispatch);
                return temp != null ? temp.Descr : "";
            }
        }
        public string CountryDestination
        {
            get { return _countryDestination; }
            set
            {
                _countryDestination = value;
                RaisePropertyChanged("CountryDestination");
                // The notified name is CountryDestDescr, which matches the description property
                // below.
                RaisePropertyChanged("CountryDestDescr");
            }
        }
        public string CountryDestDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == CountryDestination);
                return temp != null ? temp.Descr : "";
            }
        }
        public string GRN
        {
            get { return _grn; }
            set
            {
                _grn = value;
                RaisePropertyChanged("GRN");
            }
        }
        /// <summary>
        /// Criteria whose names start with GI are matched against house consignments and their
        /// goods items rather than against the declaration itself.
        /// </summary>
        public string GIConsignorName
        {
            get { return _giConsignorName; }
            set
            {
                _giConsignorName = value;
                RaisePropertyChanged("GIConsignorName");
            }
        }
        public string GIConsigneeName
        {
            get { return _giConsigneeName; }
            set
            {
                _giConsigneeName = value;
                RaisePropertyChanged("GIConsigneeName");
            }
        }
        public string GIGoodsDesc
        {
            get { return _giGoodsDesc; }
            set
            {
                _giGoodsDesc = value;
                RaisePropertyChanged("GIGoodsDesc");
            }
        }
        public string GICommodityCode
        {
            get { return _giCommodityCode; }
            set
            {
                _giCommodityCode = value;
                RaisePropertyChanged("GICommodityCode");
            }
        }
        public string GICountryDispatch
        {
            get { return _giCountryDispatch; }
            set
            {
                _giCountryDispatch = value;
                RaisePropertyChanged("GICountryDispatch");
                RaisePropertyChanged("GICountryDispatchDescr");
            }
        }
        public string GICountryDispatchDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == GICountryDispatch);
                return temp != null ? temp.Descr : "";
            }
        }
        public string GICountryDest
        {
            get { return _giCountryDest; }
            set
            {
                _giCountryDest = value;
                RaisePropertyChanged("GICountryDest");
                RaisePropertyChanged("GICountryDestDescr");
            }
        }
        public string GICountryDestDescr
        {
            get
            {
                var temp = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == GICountryDest);
                return temp != null ? temp.Descr : "";
            }
        }

        private Guid _viewID;
        /// <summary>
        /// Cancel, ConfirmFilter and ShowCodeList pass this value to the UI view service, to close
        /// this dialog and to parent the code-list dialog.
        /// </summary>
        public Guid ViewID 
        { 
            get 
            {
                return _viewID;
            }
            set { _viewID = value; }
        }

        #region GenerateQueryCondition
        /// <summary>
        /// Starts from PredicateBuilder.True and ANDs one clause for each criterion that is not
        /// null or empty, so with nothing filled in the result is the bare true predicate that
        /// ConfirmFilter detects. Free-text criteria match by substring, codes by equality, and the
        /// commodity code by prefix. The clauses read the view model's properties through the
        /// captured instance, so their values are taken when the expression is evaluated, not when
        /// it is built.
        /// </summary>
        private Expression<Func<Declaration, bool>> GenerateQueryCondition()
        {
            // Not null from here on, so each block below takes its And branch.
            Expression<Func<Declaration, bool>> filter = PredicateBuilder.True<Declaration>();

            if (_dateFrom.HasValue)
            {
                if (filter == null) filter = d => d.DeclDate >= _dateFrom;
                filter = filter.And(d => d.DeclDate >= _dateFrom);
            }
            if (_dateTo.HasValue)
            {
                // The upper bound is moved to 23:59:59 of the chosen day, so declarations from
                // anywhere in that day pass; a DateTo of day D at 00:00 becomes D at 23:59:59.
                if (filter == null) filter = d => d.DeclDate <= _dateTo.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                filter = filter.And(d => d.DeclDate <= _dateTo.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59));
            }
            // DeclType and StatusID are compared exactly, so a partial code matches nothing.
            if (!string.IsNullOrEmpty(DeclType))
            {
                if (filter == null) filter = d => d.DeclarationType == DeclType;
                filter = filter.And(d => d.DeclarationType == DeclType);
            }
            if (!string.IsNullOrEmpty(StatusID))
            {
                if (filter == null) filter = d => d.StatusID == StatusID;
                filter = filter.And(d => d.StatusID == StatusID);
            }
            // LRN and MRN match as substrings: entering "123" finds every reference that contains
            // those digits anywhere.
            if (!string.IsNullOrEmpty(LRN))
            {
                if (filter == null) filter = d => d.LRN.Contains(LRN);
                filter = filter.And(d => d.LRN.Contains(LRN));
            }
            if (!string.IsNullOrEmpty(MRN))
            {
                if (filter == null) filter = d => d.MRN.Contains(MRN);
                else filter = filter.And(d => d.MRN.Contains(MRN));
            }
            if (!string.IsNullOrEmpty(Description))
            {
                if (filter == null) filter = d => d.Descr.Contains(Description);
                else filter = filter.And(d => d.Descr.Contains(Description));
            }
            if (!string.IsNullOrEmpty(Position))
            {
                if (filter == null) filter = d => d.PositionMark.Contains(Position);
                else filter = filter.And(d => d.PositionMark.Contains(Position));
            }
            if (!string.IsNullOrEmpty(PrincipalName))
            {
                if (filter == null) filter = d => d.HolderName.Contains(PrincipalName);
                else filter = filter.And(d => d.HolderName.Contains(PrincipalName));
            }
            if (!string.IsNullOrEmpty(ConsignorName))
            {
                if (filter == null) filter = d => d.ConsignorName.Contains(ConsignorName);
                else filter = filter.And(d => d.ConsignorName.Contains(ConsignorName));
            }
            if (!string.IsNullOrEmpty(ConsigneeName))
            {
                if (filter == null) filter = d => d.ConsigneeName.Contains(ConsigneeName);
                else filter = filter.And(d => d.ConsigneeName.Contains(ConsigneeName));
            }
            // Matches when any departure transport of the declaration has an identification number
            // that contains the text.
            if (!string.IsNullOrEmpty(IdentMeanDept))
            {
                if (filter == null) filter = d => d.DeclDepartureTransports.Any(t => t.IDNo.Contains(IdentMeanDept));
                else filter = filter.And(d => d.DeclDepartureTransports.Any(t => t.IDNo.Contains(IdentMeanDept)));
            }
            // Compared with the stored, possibly prefixed office code, so a five-character entry
            // is searched in its "RS0" form.
            if (!string.IsNullOrEmpty(CODept))
            {
                if (filter == null) filter = d => d.CODeparture == CODept;
                else filter = filter.And(d => d.CODeparture == CODept);
            }
            if (!string.IsNullOrEmpty(CODest))
            {
                if (filter == null) filter = d => d.CODestination == CODest;
                else filter = filter.And(d => d.CODestination == CODest);
            }
            if (!string.IsNullOrEmpty(CountryDispatch))
            {
                if (filter == null) filter = d => d.CountryDispatch == CountryDispatch;
                else filter = filter.And(d => d.CountryDispatch == CountryDispatch);
            }
            if (!string.IsNullOrEmpty(CountryDestination))
            {
                if (filter == null) filter = d => d.CountryDestination == CountryDestination;
                else filter = filter.And(d => d.CountryDestination == CountryDestination);
            }

            // Goods criteria look two levels down: a declaration matches when at least one item in
            // at least one house consignment satisfies the clause.
            if (!string.IsNullOrEmpty(GIGoodsDesc))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.DescriptionOfGoods.Contains(GIGoodsDesc)));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.DescriptionOfGoods.Contains(GIGoodsDesc))));
            }
            // Prefix match on the HS code, so "8471" matches "847130" but not "108471".
            if (!string.IsNullOrEmpty(GICommodityCode))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.HSCode.StartsWith(GICommodityCode)));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.HSCode.StartsWith(GICommodityCode))));
            }
            // The consignor name is checked on the house consignment itself, while the consignee
            // name below is checked on each goods item.
            if (!string.IsNullOrEmpty(GIConsignorName))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.ConsignorName.Contains(GIConsignorName));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.ConsignorName.Contains(GIConsignorName)));
            }
            if (!string.IsNullOrEmpty(GIConsigneeName))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.ConsigneeName.Contains(GIConsigneeName)));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.ConsigneeName.Contains(GIConsigneeName))));
            }
            if (!string.IsNullOrEmpty(GICountryDispatch))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.CountryOfDispatch == GICountryDispatch));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.CountryOfDispatch == GICountryDispatch)));
            }
            if (!string.IsNullOrEmpty(GICountryDest))
            {
                if (filter == null) filter = d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.CountryOfDestination == GICountryDest));
                else filter = filter.And(d => d.DeclHouseConsignments.Any(h => h.DeclConsignmentItems.Any(i => i.CountryOfDestination == GICountryDest)));
            }
            // Returned to ConfirmFilter, which compares its text form with that of a fresh true
            // predicate.
            return filter;
        }
        #endregion

        #region ConfirmFilter
        private void ConfirmFilter()
        {
            if (EndEdit != null)
                EndEdit(this, EventArgs.Empty);

            var temp = GenerateQueryCondition();
            // An expression with no added clause prints the same as a fresh PredicateBuilder.True,
            // so equal strings mean no criterion was entered; the dialog then stays open after the
            // warning.
            if (temp.ToString() == PredicateBuilder.True<Declaration>().ToString())
            {
                MessageBox.Show("Niste uneli nijedan kriterijum za pretragu!", "Upozorenje",
                    MessageBoxButton.OK, MessageBoxImage.Warning);                
            }
            else
            {
                // The predicate is handed over before the dialog closes; a null callback still
                // lets the dialog close.
                if (FilterSelected != null)
                {
                    FilterSelected(temp);
                }
                _uiService.CloseDialogView(ViewID);
            }
        }
        #endregion
        /// <summary>
        /// Resets each criterion through its setter so the view refreshes. GenerateQueryCondition
        /// skips the empty strings, and the date setters turn them into null. CODept and CODest
        /// need a non-null value here because their setters read its length. SimplProcDept is left
        /// unchanged.
        /// </summary>
        private void ClearFilter()
        {
            DateFrom = "";
            DateTo = "";
            LRN = "";
            MRN = "";
            DeclType = "";
            StatusID = "";
            Description = "";
            Position = "";
            PrincipalName = "";
            ConsigneeName = "";
            ConsignorName = "";
            IdentMeanDept = "";
            CODept = "";
            CODest = "";
            CountryDispatch = "";
            CountryDestination = "";
            GIGoodsDesc = "";
            GICommodityCode = "";
            GIConsignorName = "";
            GIConsigneeName = "";
            GICountryDispatch = "";
            GICountryDest = "";
        }
        /// <summary>
        /// Closes the dialog without calling FilterSelected, so the caller receives no predicate.
        /// </summary>
        private void Cancel()
        {
             _uiService.CloseDialogView(ViewID);
        }
        #region ShowCodeList
        /// <summary>
        /// The key has the form field#codelist: the part before the first '#' names the property to
        /// fill and the second part names the code list to show. For example,
        /// "CountryDispatch#Countries" opens that list for CountryDispatch. A null or empty key, or
        /// one without a second part, does nothing. Exceptions from setting up or showing the
        /// dialog are reported in an error message box.
        /// </summary>
        private void ShowCodeList(string codelistKey)
        {
            try
            {
                if (string.IsNullOrEmpty(codelistKey)) return;
                var codeListVM = new CodeListSelectionVM();

                // Split always yields at least one element, so fieldID is the whole key when it
                // has no '#'; parts after the second are ignored.
                string[] keys = codelistKey.Split('#');
                string fieldID = keys.Count() > 0 ? keys[0] : "";
                string codeListName = keys.Count() > 1 ? keys[1] : "";

                if (codeListName == "") return;
                codeListVM.SetupCodeList(codeListName);
                // Runs when the user picks a code in the code-list dialog.
                codeListVM.CodeSelected = (c, d) =>
                {
                    // The property is looked up by name at selection time and assigned through its
                    // setter, so setter rules such as the RS0 prefix still apply; when no public
                    // property has that name, nothing is written.
                    var prop = GetPropertyByName(ParsePropertyName(fieldID));
                    if (prop != null)
                    {
                        // Numeric targets get the code parsed from text, and the cast requires the
                        // code to arrive as a string. Any other property type receives the code
                        // object unchanged.
                        if (prop.PropertyType == typeof(int?) | prop.PropertyType == typeof(int))
                        {
                            prop.SetValue(this, int.Parse((string)c), null);
                        }
                        else if (prop.PropertyType == typeof(decimal) | prop.PropertyType == typeof(decimal?))
                        {
                            prop.SetValue(this, decimal.Parse((string)c), null);
                        }
                        else if (prop.PropertyType == typeof(double) | prop.PropertyType == typeof(double?))
                        {
                            prop.SetValue(this, double.Parse((string)c), null);
                        }
                        else
                        {
                            prop.SetValue(this, c, null);
                        }
                    }
                };
                // Opens the list centered on screen, with this dialog's ViewID as owner.
                _uiService.ShowDialogView<CodeListSelectionVM>("CodeListView", codeListVM, ViewPosition.MiddleScreen, ViewLayout.Center, this.ViewID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        public void Dispose()
        {

        }

        /// <summary>
        /// Case-sensitive lookup of a public instance property on the runtime type; returns null
        /// when no property has that name.
        /// </summary>
        private PropertyInfo GetPropertyByName(string propName)
        {
            Type t = GetType();
            return t.GetProperty(propName);
        }
        #region Field events
        /// <summary>
        /// Returns the text before the first '#', or the whole ID when it contains no '#'.
        /// </summary>
        private string ParsePropertyName(string fieldID)
        {
            if (!fieldID.Contains("#")) return fieldID;
            return fieldID.Substring(0, fieldID.IndexOf("#"));
        }
        /// <summary>
        /// Only F2 is handled: it opens the code list named in the sender's field ID, and other
        /// keys fall through.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.F2:
                    ProcessF2Command(e.SenderFieldID);
                    break;
            }
        }
        /// <summary>
        /// Takes the field ID before the first '#' and looks up its settings for document TDOC in
        /// the document settings catalog; a null sender ID returns at once.
        /// </summary>
        private void FieldEnter(FieldInfoEventArgsConverted e)
        {
            if (e.SenderFieldID == null) return;
            string[] keys = e.SenderFieldID.Split('#');
            string fieldID = keys.Count() > 0 ? keys[0] : "";
            DocumentFieldInfo fi =
                DocSettingsCatalog.Current.DocumentFieldsInfos.FirstOrDefault(elm => elm.DocumentID == "TDOC" & elm.FieldID == fieldID);
        }
        private void FieldLeave(FieldInfoEventArgsConverted e)
        {

        }
        private void ProcessF2Command(string fieldID)
        {
            ShowCodeList(fieldID);
        }
        #endregion
        #region ViewLoaded
        /// <summary>
        /// Queued on the UI dispatcher at Loaded priority, so it runs after the view has finished
        /// loading. Setting false before true forces a change notification even when the flag is
        /// already true, so a binding on IsDateFromFocused reacts each time the view loads.
        /// </summary>
        private void ViewLoaded()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() =>
            {
                IsDateFromFocused = false;
                IsDateFromFocused = true;
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }
        #endregion
    }
}
