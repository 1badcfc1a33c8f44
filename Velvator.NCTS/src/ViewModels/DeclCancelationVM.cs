namespace Velvator.ViewModels
{
    /// <summary>
    /// Asks for the reason of a cancellation, in the same dialog as an amendment.
    /// </summary>
    public class DeclCancelationVM : DeclAmendmentVM
    {
    }
}
