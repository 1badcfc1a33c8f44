namespace Velvator.ViewModels
{
    /// <summary>
    /// The partner picker shown in "PartnersExternalListView" when the partners come from the
    /// external list (PartnersSource "02"); the catalog's partner model already reads that list.
    /// </summary>
    public class PartnerExternalSelectionVM : PartnerSelectionVM
    {
    }
}
