using Velvator.Data;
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

        /// <summary>
        /// The MRN of the arrival notice; the declaration is read for it when first shown.
        /// </summary>
        public string MRN { get; set; }

        public Declaration Declaration
        {
            get
            {
                if (_declaration == null && !string.IsNullOrEmpty(MRN))
                {
                    using (var repository = new DeclarationRepository())
                    {
                        Declaration declaration = repository.GetDeclarationForMRN(MRN);
                        if (declaration != null)
                            _declaration = repository.GetDeclarationFull(declaration.DID);
                    }
                }
                return _declaration;
            }
            set { _declaration = value; RaisePropertyChanged("Declaration"); }
        }
    }
}
