/*
 * MEF-exported dialog service whose ShowMessage takes text, a caption, a DialogButton, a
 * DialogImage and a DialogResponse callback.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Velvator.Shared
{
    /// <summary>
    /// The Shared policy gives every importer in one container the same instance, so its fields act
    /// as shared state.
    /// </summary>
    [Export(typeof(IViewDialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ViewDialogService : IViewDialogService
    {
        private Action<DialogResponse> callbackAction;
        private static bool _isButtonClicked;
        private DialogResponse result;
        public void ShowMessage(string message, string caption, DialogButton button, DialogImage image, Action<DialogResponse> callback, DialogResponse defaultResponse = DialogResponse.None)
        {

        }
    }
}
