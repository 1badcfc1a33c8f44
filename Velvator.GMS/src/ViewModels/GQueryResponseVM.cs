/*
 * Shows one guarantee query response for a request: LoadData looks up the stored ND037A message
 * for that request id, takes its XML payload and hands it to FillReportData, which builds a
 * GuaranteeReference, with its usages, for each GuaranteeReference element. The list is wrapped in
 * a ListCollectionView whose current item becomes CurrentGuarantee, which feeds the flat read-only
 * properties and the Usages view. Moving the current item re-reads both through
 * Guarantees_CurrentChanged. Any exception from the lookup or the parse is caught in LoadData and
 * shown in a message box. CancelCommand closes the dialog named by ViewID through the UI service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using Velvator.Views;
using CommonServiceLocator;
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using System.Windows.Data;
using System.Xml.Linq;
using System.Globalization;
using Telerik.Windows.Controls;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Works as a dialog workspace: ViewID identifies it to the UI service, and IDataErrorInfo
    /// answers from _validationErrors.
    /// </summary>
    public class GQueryResponseVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        #region - Fields -
        private readonly IUIViewService _uiService = null;
        private ACRequestRepository _repository = new ACRequestRepository();

        private string _viewTitle = "";

        /// <summary>
        /// Maps a property name to its error messages; the indexer below reads it.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _validationErrors =
            new Dictionary<string, ICollection<string>>();

        private GuaranteeReference _currentGuarantee;
        #endregion

        #region - Ctors -
        public GQueryResponseVM()
        {
            InitializeCommands();

            // The service comes from the global locator; it is read only when CancelCommand runs,
            // so resolving it after InitializeCommands is enough.
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
        }
        #endregion

        #region - Properties -

        #region - Commands -
        public RelayCommand SaveCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand AddNewAccessCodeCommand { get; set; }
        public RelayCommand DeleteAccessCodeCommand { get; set; }
        #endregion

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public ListCollectionView Guarantees { get; set; }
        public ListCollectionView Usages { get; set; }

        /// <summary>
        /// Follows the current item of Guarantees; the derived properties below are re-read when
        /// it changes.
        /// </summary>
        public GuaranteeReference CurrentGuarantee
        {
            get { return _currentGuarantee;}
            set { _currentGuarantee = value; }
        }

        public string QueryType
        {
            // Each derived property falls back to an empty string, or to zero for numbers, when no
            // guarantee is current, as after loading a response with no references.
            get { return CurrentGuarantee != null ? CurrentGuarantee.QueryType : ""; }
        }

        public string QueryFrom
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.QueryFrom : ""; }
        }

        public string QueryTo
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.QueryTo : ""; }
        }

        public string QueryNonReleased
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.QueryNonReleased : ""; }
        }

        public string GuarantorName
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.GuarantorName : ""; }
        }

        public string GuarantorStreetNumber
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.GuarantorStreetNumber : ""; }
        }

        public string GuarantorPlace
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.GuarantorPlace : ""; }
        }

        public string GuarantorCountry
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.GuarantorCountry : ""; }
        }

        public string GuarantorPhone
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.GuarantorPhone : ""; }
        }

        public decimal ExposureAmount
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.ExposureAmount : 0; }
        }

        public int ExposureCounter
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.ExposureCounter : 0; }
        }

        public decimal ExposureBalance
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.ExposureBalance : 0; }
        }

        public string ExposureCurrency
        {
            get { return CurrentGuarantee != null ? CurrentGuarantee.ExposureCurrency : ""; }
        }

        #endregion

        #region - Private Methods -
        private void InitializeCommands()
        {
            // Only CancelCommand is created here; the other command properties stay null.
            CancelCommand = new RelayCommand(Cancel);
        }
        #endregion

        #region - Public Methods -

        public void LoadData(string requestID)
        {
            try
            {
                String response = "";
                using (NCTSMessageRepository repository = new NCTSMessageRepository())
                {
                // The message must match the request id, be of type ND037A, have the SentToCustoms
                // status (compared as ints) and come from source "02"; only the first match is
                // read.
                var toCheck = repository
                     .AllIncluding(m => m.MessageParticipants, m => m.NCTSMessageData)
                     .FirstOrDefault(m => m.GQRequestID == requestID && m.MessageType == "ND037A" && (int)m.MessageStatus == (int)NCTSMessage.MessageProcessStatus.SentToCustoms
                                     && m.MessageSource == "02");
                // A message without data leaves response empty.
                if (toCheck != null && toCheck.NCTSMessageData != null)
                {
                    response = toCheck.NCTSMessageData.MessageData;
                }
                }

                // Parsing runs after the repository is disposed, since the XML is already in a
                // string. If no message matched, the text is not an XML document, so
                // XDocument.Parse throws and the catch below reports it.
                FillReportData(response);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.GetInnerExceptionMessage(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void FillReportData(string response)
        {
            XDocument doc = XDocument.Parse(response);
            // If there is no ND037A element, gqResponse is null and the loop below throws, which
            // aborts the load.
            XElement gqResponse = doc.Descendants("ND037A").FirstOrDefault();
            List<GuaranteeReference> guarantees = new List<GuaranteeReference>();

            foreach (XElement reference in gqResponse.Descendants("GuaranteeReference"))
            {
                GuaranteeReference grn = new GuaranteeReference();
                // Every child read with .Value is required: a missing one throws and aborts the
                // whole load, not just this reference. Query, Guarantor and Exposure as groups are
                // optional.
                grn.GRN = reference.Element("GRN").Value;

                XElement query = reference.Element("Query");
                if (query != null)
                {
                    grn.QueryType = query.Element("Type").Value;
                    grn.QueryFrom = query.Element("From").Value;
                    grn.QueryTo = query.Element("To").Value;
                    grn.QueryNonReleased = query.Element("NonReleased").Value;
                }

                XElement guarantor = reference.Element("Guarantor");
                if (guarantor != null)
                {
                    grn.GuarantorName = guarantor.Element("Name").Value;
                    grn.GuarantorStreetNumber = guarantor.Element("StreetNumber").Value;
                    // Postal code and city are joined into one line, e.g. "12345" and "Town" give
                    // "12345, Town".
                    grn.GuarantorPlace = guarantor.Element("PostalCode").Value + ", " + guarantor.Element("City").Value;
                    grn.GuarantorCountry = guarantor.Element("Country").Value;
                    grn.GuarantorPhone = guarantor.Element("Phone").Value;
                }
                // Exposure is searched at any depth, and only the first match is read.
                XElement explosure = reference.Descendants("Exposure").FirstOrDefault();
                if (explosure != null)
                {
                    // The element names, including "Ammount", must match the message exactly.
                    // Decimals are read with the invariant culture; dates use the current culture.
                    grn.ExposureAmount = Convert.ToDecimal(explosure.Element("Ammount").Value, CultureInfo.InvariantCulture);
                    // The counter is parsed with the current culture.
                    grn.ExposureCounter = Convert.ToInt32(explosure.Element("Counter").Value);
                    grn.ExposureBalance = Convert.ToDecimal(explosure.Element("Balance").Value, CultureInfo.InvariantCulture);
                    grn.ExposureCurrency = explosure.Element("Currency").Value;
                }

                // The usage list is created even when empty, so Usages can always wrap it.
                grn.GuaranteeUsages = new List<GuaranteeUsage>();

                // Usage elements are collected at any depth inside this reference.
                foreach (XElement usage in reference.Descendants("Usage"))
                {
                    GuaranteeUsage gu = new GuaranteeUsage();

                    gu.MRN = usage.Element("MRN").Value;
                    gu.AmmountCovered = Convert.ToDecimal(usage.Element("AmmountCovered").Value, CultureInfo.InvariantCulture);
                    gu.Currency = usage.Element("Currency").Value;
                    // LockDate is required; ArrivalDate and ReleaseDate are optional and stay
                    // unset when absent.
                    gu.LockDate = Convert.ToDateTime(usage.Element("LockDate").Value);

                    if (usage.Element("ArrivalDate") != null)
                    {
                        gu.ArrivalDate = Convert.ToDateTime(usage.Element("ArrivalDate").Value);
                    }

                    if (usage.Element("ReleaseDate") != null)
                    {
                        gu.ReleaseDate = Convert.ToDateTime(usage.Element("ReleaseDate").Value);
                    }

                    grn.GuaranteeUsages.Add(gu);
                }

                guarantees.Add(grn);
            }

            // The views are built only after every reference parsed, so a failure keeps the
            // earlier Guarantees and Usages.
            Guarantees = new ListCollectionView(guarantees);
            // The handler is attached before moving to the first item so that later selection
            // changes update the details.
            Guarantees.CurrentChanged += Guarantees_CurrentChanged;
            Guarantees.MoveCurrentToFirst();
            // CurrentGuarantee and Usages are set here directly, so they are filled whether or not
            // the move raised CurrentChanged. With no references, CurrentItem is null and Usages
            // keeps its earlier value.
            CurrentGuarantee = Guarantees.CurrentItem as GuaranteeReference;
            if (CurrentGuarantee != null)
            {
                Usages = new ListCollectionView(CurrentGuarantee.GuaranteeUsages);
            }
        }

        private void Guarantees_CurrentChanged(object sender, EventArgs e)
        {
            // The current guarantee follows the grid; its usages and fields are shown anew.
            CurrentGuarantee = Guarantees.CurrentItem as GuaranteeReference;
            // With no current item, Usages keeps the previous guarantee's view while the derived
            // fields fall back to empty values.
            if (CurrentGuarantee != null)
            {
                Usages = new ListCollectionView(CurrentGuarantee.GuaranteeUsages);
            }
            RefreshAllFields();
        }
        
        private void Cancel()
        {
            // ViewID must be the id under which the dialog was opened, or the service cannot match
            // it.
            _uiService.CloseDialogView(ViewID);
        }

        public void Dispose()
        {
        }

        public event EventHandler EndEdit;

        public Guid ViewID { get; set; }

        public string Error
        {
            // Returning null means no object-level error is ever reported.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // A null or empty name, or a property with no recorded errors, returns null, which
                // WPF reads as valid.
                if (string.IsNullOrEmpty(propertyName) ||
                    !_validationErrors.ContainsKey(propertyName)) return (null);
                return (_validationErrors[propertyName].ToString());
            }
        }
        #endregion
    }
}
