using System;
using Velvator.Data;
using Velvator.Model;

namespace Velvator.Shared
{
    /// <summary>
    /// Loads one declaration in full for the details panel of the declaration list and hands it
    /// to DetailsLoaded (null when it no longer exists), which ends the panel's loading state.
    /// </summary>
    public class DeclDetailsLoader : IDisposable
    {
        private readonly DeclarationRepository _repository = new DeclarationRepository();

        public Action<Declaration> DetailsLoaded { get; set; }

        public void Load(int did)
        {
            Declaration declaration = _repository.GetDeclarationFull(did);
            if (DetailsLoaded != null)
            {
                DetailsLoaded(declaration);
            }
        }

        public void Dispose()
        {
            _repository.Dispose();
        }
    }
}
