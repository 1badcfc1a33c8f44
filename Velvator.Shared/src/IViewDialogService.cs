/*
 * Shows a message with buttons and an image. The optional callback receives a DialogResponse, and
 * defaultResponse falls back to None.
 */
using System;

namespace Velvator.Shared
{
    public interface IViewDialogService
    {
        void ShowMessage(string message, string caption, DialogButton button, DialogImage image,
            Action<DialogResponse> callback = null, DialogResponse defaultResponse = DialogResponse.None);
    }
}
