// Stand-in for the Prism library, written for this project: named regions and navigation between
// the views exported by MEF contract name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using CommonServiceLocator;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        /// <summary>
        /// The regions by name. A host that registers a name again replaces the earlier region.
        /// </summary>
        IDictionary<string, Region> Regions { get; }

        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
    }

    /// <summary>
    /// A place that shows one view at a time. It keeps every view it has shown, so a view that
    /// says it is the target of a later request is shown again instead of a new one.
    /// </summary>
    public class Region
    {
        private readonly Action<object> _show;
        private readonly List<object> _views = new List<object>();

        /// <param name="show">Puts a view into the host, e.g. into a ContentControl's Content.</param>
        public Region(Action<object> show)
        {
            _show = show;
        }

        public object ActiveView { get; private set; }

        internal IEnumerable<object> Views
        {
            get { return _views; }
        }

        internal void Activate(object view)
        {
            if (!_views.Contains(view))
            {
                _views.Add(view);
            }
            ActiveView = view;
            _show(view);
        }
    }

    /// <summary>
    /// Resolves the view named by the URI (the part before '?') through the ServiceLocator by its
    /// MEF contract name and shows it in the region. INavigationAware is asked on the view and on
    /// its DataContext.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        /// <summary>
        /// Set on a ContentControl in XAML (prism:RegionManager.RegionName) to register it as a
        /// region of the application's region manager.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();

        public static void SetRegionName(DependencyObject host, string value)
        {
            host.SetValue(RegionNameProperty, value);
        }

        public static string GetRegionName(DependencyObject host)
        {
            return (string)host.GetValue(RegionNameProperty);
        }

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            var control = host as ContentControl;
            var name = e.NewValue as string;
            if (control == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            ServiceLocator.Current.GetInstance<IRegionManager>().Regions[name] = new Region(view => control.Content = view);
        }

        public IDictionary<string, Region> Regions
        {
            get { return _regions; }
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            var context = new NavigationContext(source);
            NavigationResult result;
            try
            {
                Navigate(regionName, source, context);
                result = new NavigationResult(context, true);
            }
            catch (Exception ex)
            {
                result = new NavigationResult(context, ex);
            }
            if (navigationCallback != null)
            {
                navigationCallback(result);
            }
        }

        private void Navigate(string regionName, Uri source, NavigationContext context)
        {
            Region region;
            if (!_regions.TryGetValue(regionName, out region))
            {
                throw new InvalidOperationException("Region '" + regionName + "' nije registrovan.");
            }
            string original = source.OriginalString;
            int queryStart = original.IndexOf('?');
            string contractName = queryStart < 0 ? original : original.Substring(0, queryStart);

            object view = region.Views.FirstOrDefault(v => v.GetType().Name == contractName && IsNavigationTarget(v, context))
                ?? ServiceLocator.Current.GetInstance<object>(contractName);

            object previous = region.ActiveView;
            if (previous != null && !ReferenceEquals(previous, view))
            {
                ForEachAware(previous, aware => aware.OnNavigatedFrom(context));
            }
            region.Activate(view);
            ForEachAware(view, aware => aware.OnNavigatedTo(context));
        }

        /// <summary>
        /// The view decides if it implements INavigationAware, else its DataContext; a view that
        /// neither of them speaks for is always a target.
        /// </summary>
        private static bool IsNavigationTarget(object view, NavigationContext context)
        {
            var aware = view as INavigationAware ?? DataContextOf(view) as INavigationAware;
            return aware == null || aware.IsNavigationTarget(context);
        }

        private static void ForEachAware(object view, Action<INavigationAware> call)
        {
            var viewAware = view as INavigationAware;
            if (viewAware != null)
            {
                call(viewAware);
            }
            var dataContextAware = DataContextOf(view) as INavigationAware;
            if (dataContextAware != null && !ReferenceEquals(dataContextAware, viewAware))
            {
                call(dataContextAware);
            }
        }

        /// <summary>
        /// Read by name, so that a plain object standing for a view works as a FrameworkElement does.
        /// </summary>
        private static object DataContextOf(object view)
        {
            var property = view.GetType().GetProperty("DataContext");
            return property == null ? null : property.GetValue(view, null);
        }
    }
}
