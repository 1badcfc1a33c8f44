/*
 * Event arguments carrying popup text and the name of its field.
 */
using System;

namespace Velvator.Shared
{
    public class PopupInfoEventArgs : EventArgs
    {
        public string PopupText { get; set; }

        public string FieldName { get; set; }
    }
}
