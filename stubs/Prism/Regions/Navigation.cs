// Stand-in for the Prism library, written for this project: what a navigation hands to the views
// and view models it reaches, and to the caller's callback.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Implemented by a view or by its DataContext to take part in region navigation.
    /// </summary>
    public interface INavigationAware
    {
        /// <summary>
        /// True when this instance, already in the region, may be shown again for the request.
        /// </summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
            string original = uri == null ? string.Empty : uri.OriginalString;
            int queryStart = original.IndexOf('?');
            Parameters = new UriQuery(queryStart < 0 ? null : original.Substring(queryStart));
        }

        /// <summary>
        /// The URI as the caller passed it, query included.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// The pairs of the URI's query string.
        /// </summary>
        public UriQuery Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
            : this(context, false)
        {
            Error = error;
        }

        public NavigationContext Context { get; private set; }

        public bool Result { get; private set; }

        public Exception Error { get; private set; }
    }
}
