using System;
using System.Windows.Input;

namespace Velvator.Shared
{
    /// <summary>
    /// Data transfer object for the Velvator user shortcuts buffering
    /// </summary>
    public class KeyEventArgsConverted
    {
        #region Public Properties

        public bool IsDown { get; set; }
        public bool IsRepeat { get; set; }
        public Key Key { get; set; }
        /// <summary>
        /// With Alt held, WPF sets Key to Key.System and reports the actual key here.
        /// </summary>
        public Key SystemKey { get; set; }
        public String SenderFieldID { get; set; }

        #endregion
    }
}
