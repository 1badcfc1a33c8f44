using Velvator.Model;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The declaration part of the arrival editor: one instance whose ViewName selects the page
    /// (header, items, security) that shows Declaration.
    /// </summary>
    public class DeclArrivalDeclarationVM : WorkspaceViewModel, ITemplatedViewModel
    {
        private string _viewName;
        private Declaration _declaration;

        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; RaisePropertyChanged("ViewName"); }
        }

        public Declaration Declaration
        {
            get { return _declaration; }
            set { _declaration = value; RaisePropertyChanged("Declaration"); }
        }
    }
}
