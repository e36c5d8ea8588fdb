namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    using System;
    using System.Collections.Generic;
    using Braroren.Open.Common.Enumerations;
    using log4net;

    /// <summary>
    /// Loader class for loading object, which implements IDalDataObject
    /// </summary>
    /// <typeparam name="T">Entity which, implements IDalDataObject </typeparam>
    public abstract class ADalCRUD<T> : IDalCRUD<T>
        where T : class, IDalDataObject
    {
        /// <summary>
        /// The LOGGER
        /// </summary>
        protected static readonly ILog LOGGER = LogManager.GetLogger("Server.DAL");

        /// <summary>
        /// Readonly object use for the locks
        /// </summary>
        private readonly object m_SyncRoot = new object();

        /// <summary>
        /// The items
        /// </summary>
        private readonly List<T> m_Items;

        /// <summary>
        /// Gets a value indicating whether this instance is cache enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cache enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCacheEnabled
        {
            // The cache counts as enabled from construction, even before it has been filled;
            // Initialize fills it on first use.
            get { return CurrentCacheState != CacheState.Disabled; }
        }

        /// <summary>
        /// Gets the Item list
        /// </summary>
        protected List<T> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Get the current state of the cache
        /// </summary>
        protected CacheState CurrentCacheState { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADalCRUD{T}"/> class.
        /// </summary>
        /// <param name="isCacheEnabled">If the cache must be enabled.</param>
        protected ADalCRUD(bool isCacheEnabled)
        {
            // A cache that was requested starts as NotInitialized so the first read loads it
            // lazily; Disabled is permanent for this instance.
            CurrentCacheState = isCacheEnabled ? CacheState.NotInitialized : CacheState.Disabled;
            m_Items = new List<T>();
        }

        /// <summary>
        /// Refreshes data source.
        /// </summary>
        public void Refresh()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Refresh the content of the cache");
            }

            // Clearing and refilling under one lock keeps other locked cache operations, Get
            // included, from seeing a half-built list.
            lock (m_SyncRoot)
            {
                // Clears data.
                m_Items.Clear();

                // Retrieves data.
                var items = GetDAL();

                // Adds data.
                m_Items.AddRange(items);
            }
        }

        /// <summary>
        /// Gets collection of items.
        /// </summary>
        /// <returns>Collection of items.</returns>
        public List<T> Get()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(GetType().Name + " - Get all the items");
            }

            // With no cache every call goes to the store and returns a fresh list, so callers must
            // not rely on edits to it persisting.
            if (!IsCacheEnabled)
            {
                // Get the items from the DB
                return GetDAL();
            }

            // Check the state of the cache
            // If the cache is not initialized, initialize it
            Initialize();

            // This is a copy of the cache taken under the lock; changing it does not change the
            // cache.
            lock (m_SyncRoot)
            {
                return new List<T>(m_Items);
            }
        }

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <returns>Number of items.</returns>
        public int GetCount()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(GetType().Name + " - Get count of items");
            }

            // GetCountDAL is only used when caching is off; otherwise the count is the number of
            // cached items.
            if (!IsCacheEnabled)
            {
                // Get the items from the DB
                return GetCountDAL();
            }

            // Check the state of the cache
            // If the cache is not initialized, initialize it
            Initialize();

            return m_Items.Count;
        }

        /// <summary>
        /// Sets specified collection of items to data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        public void Set(List<T> items)
        {
            // Null or empty input does nothing: the store is not touched and no event is raised.
            if (items == null || items.Count == 0)
            {
                return;
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat(GetType().Name + " - Update {0} items", items.Count);
            }

            // Only the items the store reports as updated are written to the cache and announced,
            // not the items passed in.
            var updatedItems = SetDAL(items);

            // Check the state of the cache
            // If the cache is enabled, update the items
            if (CurrentCacheState == CacheState.Enabled)
            {
                // SetDAL must not return null here, because ForEach is called before the null
                // check below.
                updatedItems.ForEach(UpdateInItems);
            }
            else
            {
                // Cache is disabled or not initialized => re-initialize it
                Initialize();
            }

            // No event is raised when nothing was actually updated, for example when the store
            // matched no rows.
            if (updatedItems != null && updatedItems.Count > 0)
            {
                // Fire the event to the controller
                FireItemChangedEvent(ChangeActionEvent.Change, updatedItems);
            }
        }

        /// <summary>
        /// Adds specified collection of items to data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns>collection of items added to data source.</returns>
        public List<T> Add(List<T> items)
        {
            // Empty input returns a new empty list rather than null, so callers can always iterate
            // the result.
            if (items == null || items.Count == 0)
            {
                return new List<T>();
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat(GetType().Name + " - Add {0} items", items.Count);
            }

            var addedItems = AddDAL(items);

            // Check the state of the cache
            // If the cache is enabled, add the items
            if (CurrentCacheState == CacheState.Enabled)
            {
                // Items the cache already holds, according to IsItemMatch, are skipped by
                // AddToItems, so the cache gets no duplicates.
                addedItems.ForEach(AddToItems);
            }
            else
            {
                // Cache is disabled or not initialized => re-initialize it
                Initialize();
            }

            if (addedItems != null && addedItems.Count > 0)
            {
                // Fire the event to the controller
                FireItemChangedEvent(ChangeActionEvent.Add, addedItems);
            }

            // The returned list is what AddDAL produced, which may carry values set by the store
            // rather than the items passed in.
            return addedItems;
        }

        /// <summary>
        /// Removes specified collection of items from data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        public void Remove(List<T> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat(GetType().Name + " - Remove {0} items", items.Count);
            }

            // The removal goes through the shared Remove helper so the cache and the event are
            // handled the same way as in RemoveAll.
            Remove(() => RemoveDAL(items));
        }

        /// <summary>
        /// Removes all items
        /// </summary>
        public void RemoveAll()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(GetType().Name + " - Remove all items");
            }

            // Get the items from the cache
            var items = Get();
            // Get may have just filled the cache; nothing is removed and no event is raised when
            // the source is empty.
            if (items == null || items.Count == 0)
            {
                return;
            }

            // With the cache enabled, items is a copy of the cache, and RemoveFromItems shrinks
            // the cache while ForEach walks the list RemoveDAL returns.
            Remove(() => RemoveDAL(items));
        }

        /// <summary>
        /// Retrieves collection of items from data source.
        /// </summary>
        /// <returns>Collection of items.</returns>
        protected abstract List<T> GetDAL();

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <returns>Number of items.</returns>
        protected abstract int GetCountDAL();

        /// <summary>
        /// Sets specified collection of items to data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns>The collection of items set to data source.</returns>
        protected abstract List<T> SetDAL(List<T> items);

        /// <summary>
        /// Adds specified collection of items to data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns>collection of items added to data source.</returns>
        protected abstract List<T> AddDAL(List<T> items);

        /// <summary>
        /// Removes specified collection of items from data source.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns>The collection of items removed from data source.</returns>
        protected abstract List<T> RemoveDAL(List<T> items);

        /// <summary>
        /// Determines whether the specified 'source' is match with the specified 'item' and therefore to be updated.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if the specified 'source' is match with the specified 'item'; otherwise, <c>false</c>.</returns>
        protected abstract bool IsItemMatch(T source, T item);

        /// <summary>
        /// Initializes the cache.
        /// </summary>
        protected void Initialize()
        {
            // Check the state of the cache
            // Don't take the lock if the condition is not match
            if (CurrentCacheState != CacheState.NotInitialized)
            {
                // Only the NotInitialized state loads data, so a disabled or already filled cache
                // returns here without taking the lock.
                return;
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(GetType().Name + " - Initialize content of the cache");
            }

            List<T> items;
            lock (m_SyncRoot)
            {
                // Retrieves items.
                items = GetDAL();

                // Fill the private member to cache the items
                FillItems(items);
            }

            // The state changes after the lock is released, so two threads arriving together can
            // both load from the store; the second load replaces the first.
            CurrentCacheState = CacheState.Enabled;
        }

        /// <summary>
        /// Fire the itemChanged event
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="items">The items.</param>
        protected void FireItemChangedEvent(ChangeActionEvent action, List<T> items)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null call.
            var eventToCall = ItemChanged;

            if (eventToCall != null)
            {
                // Fire the event to the controller
                eventToCall(action, items);
            }
        }

        /// <summary>
        /// Fill the items
        /// </summary>
        /// <param name="items">The items.</param>
        protected void FillItems(List<T> items)
        {
            // An empty or null result leaves the previous cache contents in place instead of
            // clearing them.
            if (items == null || items.Count == 0)
            {
                return;
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat(GetType().Name + " - Fill the cache with {0} items", items.Count);
            }

            lock (m_SyncRoot)
            {
                // Clear and AddRange happen under one lock so other locked operations never see an
                // empty list midway.
                m_Items.Clear();
                m_Items.AddRange(items);
            }
        }

        /// <summary>
        /// Updates the item in the List.
        /// </summary>
        /// <param name="item">The item.</param>
        protected void UpdateInItems(T item)
        {
            // The lookup and the replacement share one lock so the index found is still valid when
            // it is written.
            lock (m_SyncRoot)
            {
                // Check the arguments
                if (item == null)
                {
                    return;
                }

                // Find the item
                int itemIndex = m_Items.FindIndex(obj => IsItemMatch(obj, item));

                // Check if the item has been founded
                if (itemIndex < 0)
                {
                    // Items missing from the cache are ignored, so an update never adds a new
                    // entry.
                    return;
                }

                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.DebugFormat(GetType().Name + " - Update item at index {0} in the cache", itemIndex);
                }

                // Override the existing entity with the new entity
                m_Items[itemIndex] = item;
            }
        }

        /// <summary>
        /// Adds the item at the end of the List.
        /// </summary>
        /// <param name="item">The item.</param>
        protected void AddToItems(T item)
        {
            // The duplicate check and the insert share one lock so two threads cannot both add the
            // same item.
            lock (m_SyncRoot)
            {
                // Check the arguments
                if (item == null)
                {
                    return;
                }

                // Find the item
                int itemIndex = m_Items.FindIndex(obj => IsItemMatch(obj, item));

                // Check if the item doesn't already exists in the collection
                if (itemIndex >= 0)
                {
                    return;
                }

                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug(GetType().Name + " - Add new item in the cache");
                }

                // New items always go at the end, so cache order is load order followed by
                // insertion order.
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Removes the item from the list.
        /// </summary>
        /// <param name="item">The item.</param>
        protected void RemoveFromItems(T item)
        {
            // Only the first matching entry is removed; other entries that also match stay in the
            // cache.
            lock (m_SyncRoot)
            {
                // Check the arguments
                if (item == null)
                {
                    return;
                }

                // Find the item
                var itemIndex = m_Items.FindIndex(obj => IsItemMatch(obj, item));

                // Check if the item has been founded
                if (itemIndex < 0)
                {
                    return;
                }

                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.DebugFormat(GetType().Name + " - Remove item at index {0} from the cache", itemIndex);
                }

                // Removes the existing entity in the cache
                m_Items.RemoveAt(itemIndex);
            }
        }

        /// <summary>
        /// Filters the items from the cache.
        /// </summary>
        /// <param name="predicate">The predicate used to find items.</param>
        /// <returns>The finded items.</returns>
        protected List<T> Filter(Func<T, bool> predicate)
        {
            // Check the parameters
            if (predicate == null)
            {
                // A null predicate gives an empty result rather than every item.
                return new List<T>();
            }

            // Get the items and filter them
            return Get().FindAll(item => predicate(item));
        }

        /// <summary>
        /// Remove the items from BD and update the cache
        /// </summary>
        /// <param name="removeDalCallback">The callback to call to remove the items from BD.</param>
        protected void Remove(Func<List<T>> removeDalCallback)
        {
            // Check the parameters
            if (removeDalCallback == null)
            {
                // A null callback does nothing and raises no event.
                return;
            }

            // Remove the items in database.
            List<T> removedItems = removeDalCallback();

            if (LOGGER.IsDebugEnabled)
            {
                // removedItems must not be null here, because Count is read before the null check
                // below.
                LOGGER.DebugFormat(GetType().Name + " - Remove {0} items from the cache", removedItems.Count);
            }

            // Check the state of the cache
            // If the cache is enabled, update the items
            if (CurrentCacheState == CacheState.Enabled)
            {
                // Only entries the store confirmed as removed leave the cache, so a failed removal
                // keeps the cached copy.
                removedItems.ForEach(RemoveFromItems);
            }
            else
            {
                // Cache is disabled or not initialized => re-initialize it
                Initialize();
            }

            // The event carries only the confirmed removals; listeners see nothing when the store
            // removed none.
            if (removedItems != null && removedItems.Count > 0)
            {
                // Fire the event to the controller
                FireItemChangedEvent(ChangeActionEvent.Remove, removedItems);
            }
        }

        /// <summary>
        /// Occurs when [item changed].
        /// </summary>
        public event ItemChangedEventHandler<T> ItemChanged;
    }
}
