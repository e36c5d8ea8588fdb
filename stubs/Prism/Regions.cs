// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions: named regions holding views (created where a host sets
// RegionManager.RegionName, through the adapter mapped for its type), and
// navigation to a view by name (resolved through the service locator) with a back journal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public NavigationContext Context { get; private set; }

        public Exception Error { get; private set; }

        public bool? Result { get; private set; }
    }

    /// <summary>The query part of a navigation uri, as name/value pairs.</summary>
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> m_Entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        public UriQuery(string query)
        {
            foreach (string pair in (query ?? string.Empty).TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = pair.IndexOf('=');
                Add(Uri.UnescapeDataString(index < 0 ? pair : pair.Substring(0, index)), index < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(index + 1)));
            }
        }

        public string this[string key]
        {
            get { return m_Entries.Where(e => e.Key == key).Select(e => e.Value).FirstOrDefault(); }
        }

        public void Add(string name, string value)
        {
            m_Entries.Add(new KeyValuePair<string, string>(name, value));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return m_Entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return m_Entries.Count == 0 ? string.Empty : "?" + string.Join("&", m_Entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value)));
        }
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;
            string text = uri == null ? string.Empty : uri.OriginalString;
            int index = text.IndexOf('?');
            Parameters = new UriQuery(index < 0 ? string.Empty : text.Substring(index));
        }

        public IRegionNavigationService NavigationService { get; private set; }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }

    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; set; }
    }

    public class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
        public Uri Uri { get; set; }
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        IRegionNavigationJournalEntry CurrentEntry { get; }

        void GoBack();

        void Clear();
    }

    public interface IRegionNavigationService
    {
        IRegion Region { get; }

        IRegionNavigationJournal Journal { get; }

        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);

        event EventHandler<RegionNavigationEventArgs> Navigated;
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext)
        {
            NavigationContext = navigationContext;
        }

        public NavigationContext NavigationContext { get; private set; }

        public Uri Uri
        {
            get { return NavigationContext.Uri; }
        }
    }

    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    public interface IRegion
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        IRegionManager RegionManager { get; set; }

        IRegionNavigationService NavigationService { get; }

        IRegionManager Add(object view);

        IRegionManager Add(object view, string viewName);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);

        void RequestNavigate(string regionName, Uri source);
    }

    public class ViewsCollection : ObservableCollection<object>, IViewsCollection
    {
    }

    public class Region : IRegion
    {
        private readonly ViewsCollection m_Views = new ViewsCollection();
        private readonly ViewsCollection m_ActiveViews = new ViewsCollection();
        private readonly Dictionary<object, string> m_Names = new Dictionary<object, string>();

        public Region()
        {
            NavigationService = new RegionNavigationService(this);
        }

        public string Name { get; set; }

        public IViewsCollection Views
        {
            get { return m_Views; }
        }

        public IViewsCollection ActiveViews
        {
            get { return m_ActiveViews; }
        }

        public IRegionManager RegionManager { get; set; }

        public IRegionNavigationService NavigationService { get; private set; }

        public IRegionManager Add(object view)
        {
            return Add(view, null);
        }

        public IRegionManager Add(object view, string viewName)
        {
            // A view already in the region is inserted again and renamed here, and a name already
            // in use is not checked; Prism's Region throws in both cases. A view added without a
            // name is named after its type here, where Prism leaves it unnamed.
            m_Names[view] = viewName ?? view.GetType().Name;
            // As Prism's default sort: views with a ViewSortHint come first, in ordinal order of their hints.
            int index = m_Views.Count;
            while (index > 0 && SortHintCompare(view, m_Views[index - 1]) < 0)
            {
                index--;
            }
            m_Views.Insert(index, view);
            return RegionManager;
        }

        private static int SortHintCompare(object x, object y)
        {
            string hx = ViewSortHintAttribute.HintOf(x), hy = ViewSortHintAttribute.HintOf(y);
            if (hx == null || hy == null)
            {
                return hx != null ? -1 : hy != null ? 1 : 0;
            }
            return string.CompareOrdinal(hx, hy);
        }

        public void Remove(object view)
        {
            // A view that is not in the region is silently ignored here, where Prism's Remove
            // throws.
            Deactivate(view);
            m_Views.Remove(view);
            m_Names.Remove(view);
        }

        public virtual void Activate(object view)
        {
            // A view that is not in the region is still added to the active views here, where
            // Prism's Activate throws.
            if (!m_ActiveViews.Contains(view))
            {
                m_ActiveViews.Add(view);
            }
        }

        public virtual void Deactivate(object view)
        {
            m_ActiveViews.Remove(view);
        }

        internal string GetViewName(object view)
        {
            string name;
            return m_Names.TryGetValue(view, out name) ? name : null;
        }
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly Stack<IRegionNavigationJournalEntry> m_Back = new Stack<IRegionNavigationJournalEntry>();
        private readonly RegionNavigationService m_Service;

        internal RegionNavigationJournal(RegionNavigationService service)
        {
            m_Service = service;
        }

        public bool CanGoBack
        {
            get { return m_Back.Count > 0; }
        }

        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        public void GoBack()
        {
            if (CanGoBack)
            {
                // The entry is popped before navigating, so a navigation that is refused or fails
                // still loses it. Prism pops only after a successful navigation and keeps the
                // entry it leaves for going forward, which this journal cannot do.
                IRegionNavigationJournalEntry entry = m_Back.Pop();
                m_Service.Navigate(entry.Uri, null, false);
            }
        }

        public void Clear()
        {
            m_Back.Clear();
            CurrentEntry = null;
        }

        internal void RecordNavigation(IRegionNavigationJournalEntry entry, bool keepCurrent)
        {
            if (keepCurrent && CurrentEntry != null)
            {
                m_Back.Push(CurrentEntry);
            }

            CurrentEntry = entry;
        }
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        private readonly RegionNavigationJournal m_Journal;

        public RegionNavigationService(IRegion region)
        {
            Region = region;
            m_Journal = new RegionNavigationJournal(this);
        }

        public IRegion Region { get; private set; }

        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public IRegionNavigationJournal Journal
        {
            get { return m_Journal; }
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            Navigate(target, navigationCallback, true);
        }

        internal void Navigate(Uri target, Action<NavigationResult> navigationCallback, bool record)
        {
            NavigationContext context = new NavigationContext(this, target);
            Action<NavigationResult> callback = navigationCallback ?? (r => { });
            try
            {
                object active = Region.ActiveViews.FirstOrDefault();
                // Only the first active view, or its data context, is asked to confirm. Prism asks
                // every active view, and both the view and its data context.
                IConfirmNavigationRequest confirm = GetAware(active) as IConfirmNavigationRequest;
                if (confirm == null)
                {
                    Execute(context, active, callback, record);
                    return;
                }

                confirm.ConfirmNavigationRequest(context, ok =>
                {
                    if (ok)
                    {
                        Execute(context, active, callback, record);
                    }
                    else
                    {
                        callback(new NavigationResult(context, false));
                    }
                });
            }
            catch (Exception ex)
            {
                callback(new NavigationResult(context, ex));
            }
        }

        private void Execute(NavigationContext context, object active, Action<NavigationResult> callback, bool record)
        {
            string text = context.Uri.OriginalString;
            int index = text.IndexOf('?');
            string viewName = (index < 0 ? text : text.Substring(0, index)).Trim('/');
            object view = Region.Views.FirstOrDefault(v =>
            {
                INavigationAware aware = GetAware(v) as INavigationAware;
                string name = Region is Region ? ((Region)Region).GetViewName(v) : null;
                return (name == viewName || v.GetType().Name == viewName) && (aware == null || aware.IsNavigationTarget(context));
            });
            if (view == null)
            {
                view = ServiceLocator.Current.GetInstance<object>(viewName);
                Region.Add(view, viewName);
            }

            if (active != null && !ReferenceEquals(active, view))
            {
                INavigationAware from = GetAware(active) as INavigationAware;
                if (from != null)
                {
                    from.OnNavigatedFrom(context);
                }

                Region.Deactivate(active);
                IRegionMemberLifetime lifetime = GetAware(active) as IRegionMemberLifetime;
                if (lifetime != null && !lifetime.KeepAlive)
                {
                    Region.Remove(active);
                }
            }

            Region.Activate(view);
            m_Journal.RecordNavigation(new RegionNavigationJournalEntry { Uri = context.Uri }, record);
            INavigationAware to = GetAware(view) as INavigationAware;
            if (to != null)
            {
                to.OnNavigatedTo(context);
            }

            EventHandler<RegionNavigationEventArgs> navigated = Navigated;
            if (navigated != null)
            {
                navigated(this, new RegionNavigationEventArgs(context));
            }

            callback(new NavigationResult(context, true));
        }

        private static object GetAware(object view)
        {
            // The view is returned when it implements either interface, and otherwise its data
            // context. So only one of the two gets the navigation calls and the KeepAlive check,
            // where Prism calls both the view and its data context.
            if (view is INavigationAware || view is IRegionMemberLifetime)
            {
                return view;
            }

            FrameworkElement element = view as FrameworkElement;
            return element != null ? element.DataContext : null;
        }
    }

    public class RegionCollection : IRegionCollection
    {
        private readonly IRegionManager m_Manager;
        private readonly List<IRegion> m_Regions = new List<IRegion>();

        public RegionCollection(IRegionManager manager)
        {
            m_Manager = manager;
        }

        public IRegion this[string regionName]
        {
            get
            {
                IRegion region = m_Regions.FirstOrDefault(r => r.Name == regionName);
                if (region == null)
                {
                    throw new KeyNotFoundException(string.Format("The region manager does not contain the {0} region.", regionName));
                }

                return region;
            }
        }

        public void Add(IRegion region)
        {
            if (ContainsRegionWithName(region.Name))
            {
                throw new ArgumentException(string.Format("Region with the given name is already registered: {0}", region.Name));
            }

            region.RegionManager = m_Manager;
            m_Regions.Add(region);
            RegionManager.AddRegisteredViews(region);
        }

        public bool ContainsRegionWithName(string regionName)
        {
            return m_Regions.Any(r => r.Name == regionName);
        }

        internal void Remove(string regionName)
        {
            m_Regions.RemoveAll(r => r.Name == regionName);
        }

        public IEnumerator<IRegion> GetEnumerator()
        {
            return m_Regions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RegionManager : IRegionManager
    {
        private static readonly Dictionary<string, List<Func<object>>> s_ViewRegistry = new Dictionary<string, List<Func<object>>>();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public RegionManager()
        {
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; private set; }

        public static void SetRegionName(DependencyObject target, string value)
        {
            target.SetValue(RegionNameProperty, value);
        }

        public static string GetRegionName(DependencyObject target)
        {
            return (string)target.GetValue(RegionNameProperty);
        }

        /// <summary>
        /// Creates the region named on a host, through the adapter mapped for the host's type, in the application's
        /// region manager (at once, where Prism waits for the host to load); a new host of a name takes the name over.
        /// </summary>
        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            IRegion region = ServiceLocator.Current.GetInstance<RegionAdapterMappings>().GetMapping(target.GetType()).Initialize(target, (string)e.NewValue);
            RegionCollection regions = (RegionCollection)ServiceLocator.Current.GetInstance<IRegionManager>().Regions;
            regions.Remove(region.Name);
            regions.Add(region);
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            Regions[regionName].NavigationService.RequestNavigate(source, navigationCallback);
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, null);
        }

        /// <summary>Adds the views registered for a region to it (called when the region is created).</summary>
        internal static void AddRegisteredViews(IRegion region)
        {
            List<Func<object>> factories;
            if (s_ViewRegistry.TryGetValue(region.Name, out factories))
            {
                foreach (Func<object> factory in factories)
                {
                    region.Add(factory());
                }
            }
        }

        internal static void RegisterView(IRegionManager manager, string regionName, Func<object> factory)
        {
            // The static registry is shared by every region manager. A region that already exists
            // on this manager gets the view at once, and the factory is not kept. A later region
            // of that name, such as one whose host takes the name over, therefore does not get the
            // view. Prism keeps every registration in its view registry and adds the view to each
            // region of that name when the region is created.
            if (manager.Regions.ContainsRegionWithName(regionName))
            {
                manager.Regions[regionName].Add(factory());
                return;
            }

            List<Func<object>> factories;
            if (!s_ViewRegistry.TryGetValue(regionName, out factories))
            {
                s_ViewRegistry[regionName] = factories = new List<Func<object>>();
            }

            factories.Add(factory);
        }
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            RegionManager.RegisterView(regionManager, regionName, () => ServiceLocator.Current.GetInstance(viewType));
            return regionManager;
        }

        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            RegionManager.RegisterView(regionManager, regionName, getContentDelegate);
            return regionManager;
        }
    }

    public interface IRegionBehaviorFactory
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);
    }

    /// <summary>The region behaviour types by key; a key already there keeps its type.</summary>
    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly Dictionary<string, Type> m_Behaviors = new Dictionary<string, Type>();

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!m_Behaviors.ContainsKey(behaviorKey))
            {
                m_Behaviors.Add(behaviorKey, behaviorType);
            }
        }
    }

    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            RegionBehaviorFactory = regionBehaviorFactory;
        }

        public IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

        public IRegion Initialize(T regionTarget, string regionName)
        {
            IRegion region = CreateRegion();
            region.Name = regionName;
            // No behaviours are attached to the new region, and nothing reads the types kept by
            // RegionBehaviorFactory. Prism's adapters attach the default region behaviours to
            // every region they create.
            Adapt(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            return Initialize((T)regionTarget, regionName);
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();
    }

    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> m_Mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            // A second mapping for the same control type replaces the first here, where Prism's
            // RegisterMapping throws.
            m_Mappings[controlType] = adapter;
        }

        public IRegionAdapter GetMapping(Type controlType)
        {
            for (Type type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (m_Mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }

            throw new KeyNotFoundException(string.Format("No region adapter is registered for {0}.", controlType));
        }
    }

    /// <summary>Prism's adapter for a ContentControl: it shows the region's active view, and activates the first view added.</summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory) : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            region.ActiveViews.CollectionChanged += (s, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();
            region.Views.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add && !region.ActiveViews.Any())
                {
                    region.Activate(e.NewItems[0]);
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            // This plain Region keeps every view it activates active, and the control shows only
            // the first. Prism's ContentControl adapter creates a SingleActiveRegion, which
            // deactivates the current view when another one is activated.
            return new Region();
        }
    }

    /// <summary>Prism's adapter for an ItemsControl: it shows every view of the region.</summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory) : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
        }

        protected override IRegion CreateRegion()
        {
            // Here only views that are explicitly activated, as by navigation, are active. Prism's
            // ItemsControl adapter creates an AllActiveRegion, where every view in the region
            // counts as active and Deactivate throws.
            return new Region();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewSortHintAttribute : Attribute
    {
        public ViewSortHintAttribute(string hint)
        {
            Hint = hint;
        }

        public string Hint { get; private set; }

        internal static string HintOf(object view)
        {
            var attribute = (ViewSortHintAttribute)GetCustomAttribute(view.GetType(), typeof(ViewSortHintAttribute));
            return attribute == null ? null : attribute.Hint;
        }
    }
}

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    /// <summary>Prism's behaviour that clears the region manager of a region's child views when the region leaves its manager (registered by type only).</summary>
    public class ClearChildViewsRegionBehavior
    {
    }
}
