/*
 * Holds a workspace view's editable title and its identifier, and notifies bound views whenever
 * the title is set.
 */
namespace Velvator.ViewModels
{
    using System;
    using Velvator.Shared;

    public class DeclTransitCOsVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        private string _viewTitle = "";

        public string ViewTitle
        {
            get
            {
                return this._viewTitle;
            }
            set
            {
                this._viewTitle = value;
                // The notification is raised on every assignment, even when the value is
                // unchanged.
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Holds nothing to release, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        public event EventHandler EndEdit;

        public Guid ViewID { get; set; }
    }
}
