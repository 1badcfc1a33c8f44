/*
 * Defines a WPF value converter that removes a parameter string from bound values, along with two
 * holders of string constants: one for operation kinds and one for view names. The converter works
 * on its own and does not use the constants. Each constant's value is spelled exactly like its
 * identifier, so the value and the name can be used interchangeably.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace Velvator.Shared
{
    /// <summary>
    /// Used in XAML bindings with a ConverterParameter. Both directions strip every occurrence of
    /// the parameter's text from the value's text. For example, the value "AB-12-3" with the
    /// parameter "-" becomes "AB123".
    /// </summary>
    public sealed class RemoveStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToString turns a null value into an empty string, so a null source yields ""
            // rather than failing. A null or empty parameter also becomes "", and String.Replace
            // throws ArgumentException for an empty search string, so every binding must pass a
            // non-empty parameter.
            string s = System.Convert.ToString(value);
            string p = System.Convert.ToString(parameter);
            return s.Replace(p, "");
        }

        /// <summary>
        /// Runs when the target control pushes text back to the source. It applies the same removal
        /// instead of reinserting the parameter, so the parameter text is also stripped from user
        /// input before it is stored.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string s = System.Convert.ToString(value);
            string p = System.Convert.ToString(parameter);
            return s.Replace(p, "");
        }
    }

}

namespace Velvator.Shared
{
    /// <summary>
    /// These operation names are plain strings, so callers compare them with ordinary string
    /// equality. The casing is significant, because "SEND" and "send" are different values.
    /// </summary>
    public class OperationTypes
    {
        public const string SEND = "SEND";
        public const string DELIVER = "DELIVER";
        public const string CONFIRM = "CONFIRM";
        public const string RECEIVE = "RECEIVE";
    }
}

namespace Velvator.Shared
{
    /// <summary>
    /// View identifiers are kept here so that registering and requesting a view share one spelling
    /// instead of repeated literals. These are const fields, so their values are compiled into
    /// every assembly that uses them. Changing a value therefore means rebuilding those assemblies
    /// too.
    /// </summary>
    public class ViewNames
    {
        public const string CodeListView = "CodeListView";
        public const string PartnersExternalListView = "PartnersExternalListView";
        public const string PartnersListView = "PartnersListView";

        public const string EmployeeDetailsView = "EmployeeDetailsView";
        public const string EmployeeListView = "EmployeeListView";
        public const string EmployeeMainView = "EmployeeMainView";


        public const string FieldInfoView = "FieldInfoView";

        public const string CustomsTariffView = "CustomsTariffView";
        public const string CustomsOfficeSelectionView = "CustomsOfficeSelectionView";

        public const string AutorizationPlacesView = "AutorizationPlacesView";
        public const string SimplificationIDsView = "SimplificationIDsView";


        public const string SGSelectionView = "SGSelectionView";


        /// <summary>
        /// The TDecl and Decl entries below form the declaration screens: a list, a navigation host
        /// and a detail view, followed by the per-section views shown inside it.
        /// </summary>
        public const string TDeclarationsListView = "TDeclarationsListView";
        public const string TDeclNavigationView = "TDeclNavigationView";
        public const string TDeclarationView = "TDeclarationView";
                
        public const string NewDeclarationView = "NewDeclarationView";
        public const string DeclAmendmentView = "DeclAmendmentView";
        public const string DeclDescriptionView = "DeclDescriptionView";
        public const string TDeclarationFilterView = "TDeclarationFilterView";
        public const string DeclGoodsItemsView = "DeclGoodsItemsView";
        public const string DeclCOTransitView = "DeclCOTransitView";
        public const string DeclGuaranteesView = "DeclGuaranteesView";
        public const string DeclInternaryView = "DeclInternaryView";
        public const string DeclSealsView = "DeclSealsView";
        public const string DeclErrorsView = "DeclErrorsView";
        public const string DeclArrivalListView = "DeclArrivalListView";
        public const string DeclArrivalView = "DeclArrivalView";
        public const string DeclArrivalNoticeView = "DeclArrivalNoticeView";
        public const string DeclArrivalUnloadView = "DeclArrivalUnloadView";
        
        public const string ArrivalDeclHeaderView = "ArrivalDeclHeaderView";
        public const string ArrivalDeclItemsView = "ArrivalDeclItemsView";
        public const string ArrivalDeclSecurityView = "ArrivalDeclSecurityView";

        public const string NonArrivalInfoView = "NonArrivalInfoView";
        public const string NCTSMessagesView = "NCTSMessagesView";
        public const string NCTSMessagesNavigationView = "NCTSMessagesNavigationView";
        public const string NCTSMessageView = "NCTSMessageView";

        public const string GMSListView = "GMSListView";

        public const string NCTSGuaranteeNavigationView = "NCTSGuaranteeNavigationView";
        public const string NCTSGuaranteeSelectionView = "NCTSGuaranteeSelectionView";
        
        public const string AutorizationsView = "AutorizationsView";
        public const string JCIImportView = "JCIImportView";
        public const string JCISelectionView = "JCISelectionView";
        public const string JCITransferTypeView = "JCITransferTypeView";
        public const string JCIImportConfirmView = "JCIImportConfirmView";


        /// <summary>
        /// GMSMainView and GMSNavigationView are the containers. The guarantee list, request, query
        /// and error views after them are shown inside the navigation view.
        /// </summary>
        public const string GMSMainView = "GMSMainView";
        public const string GMSNavigationView = "GMSNavigationView";   // containing all GU related views
        public const string GListView = "GListView";
        public const string ACRequestsListView = "ACRequestsListView"; 
        public const string ACRequestView = "ACRequestView"; 
        public const string GQueryRequestView = "GQueryRequestView"; 
        public const string GQueryRequestsListView = "GQueryRequestsListView"; 
        public const string GQueryResponseView = "GQueryResponseView"; 
        public const string GMSErrorsView = "GMSErrorsView"; 

        public const string GuaranteeView = "GuaranteeView";

        public const string DataExchangeView = "DataExchangeView";
        public const string NCTSLogView = "NCTSLogView";
       

        /// <summary>
        /// The print and data-exchange entries are simple names like the rest. Two of them,
        /// PrintView and DataExchangeInfoView, differ only by their suffix from neighbouring
        /// entries, so they must be picked carefully.
        /// </summary>
        public const string PrintView = "PrintView";
        public const string PrintTitleView = "PrintTitleView";
        public const string DataExchangeInfoView = "DataExchangeInfoView";
        public const string DataExchangeErrorsView = "DataExchangeErrorsView";
    }
}
