using System;

namespace Velvator.Shared
{
    /// <summary>
    /// Data item for efficient passing of data items that compose of a title and an integer value
    /// </summary>
    public class DateIntervalItem
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the title of the period
        /// </summary>
        public string PeriodTitle { get; set; }

        /// <summary>
        /// Gets or sets the period value
        /// </summary>
        public Int32 PeriodValue { get; set; }
        #endregion
    }
}
