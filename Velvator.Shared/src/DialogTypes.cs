/*
 * Plain enums for a dialog's button set, the user's response and the icon.
 */
namespace Velvator.Shared
{
    public enum DialogButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    /// <summary>
    /// Cancel is the zero value, so default(DialogResponse) is Cancel, not None.
    /// </summary>
    public enum DialogResponse
    {
        Cancel,
        No,
        None,
        OK,
        Yes
    }

    public enum DialogImage
    {
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        None,
        Question,
        Stop,
        Warning
    }

}
