namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;

    #endregion

    /// <summary>
    /// Represents the cache state of the CRUD.
    /// </summary>
    public enum CacheState
    {
        /// <summary>
        /// Disabled.
        /// </summary>
        Disabled,
        /// <summary>
        /// Not initialized.
        /// </summary>
        NotInitialized,
        /// <summary>
        /// Enabled.
        /// </summary>
        Enabled
    }

    /// <summary>
    /// Represents an item changed event handler. This event is triggered when there is changes in a CRUD.
    /// </summary>
    /// <typeparam name="T">Type of the data object</typeparam>
    /// <param name="action">The action applied to the items.</param>
    /// <param name="items">The items impacted by the action.</param>
    public delegate void ItemChangedEventHandler<T>(ChangeActionEvent action, List<T> items) where T : IDalDataObject;

    /// <summary>
    /// Represents a CRUD.
    /// </summary>
    /// <typeparam name="T">Type of the data object</typeparam>
    public interface IDalCRUD<T> where T : IDalDataObject
    {
        /// <summary>
        /// Gets a value indicating whether is cachedEnabled is enabled.
        /// </summary>
        /// <value><c>true</c> if is cachedEnabled enabled; otherwise, <c>false</c>.</value>
        bool IsCacheEnabled { get; }

        /// <summary>
        /// Gets the objects.
        /// </summary>
        /// <returns>List of objects</returns>
        List<T> Get();

        /// <summary>
        /// Gets the total of objects.
        /// </summary>
        /// <returns>Total of objects</returns>
        int GetCount();

        /// <summary>
        /// Sets the objects with the specified items.
        /// </summary>
        /// <param name="items">List of objects.</param>
        void Set(List<T> items);

        /// <summary>
        /// Adds the objects with the specified items.
        /// </summary>
        /// <param name="items">List of objects.</param>
        /// <returns>The objects added</returns>
        List<T> Add(List<T> items);

        /// <summary>
        /// Removes the objects with the specified items.
        /// </summary>
        /// <param name="items">List of objects.</param>
        void Remove(List<T> items);

        /// <summary>
        /// Removes all the objects.
        /// </summary>
        void RemoveAll();

        /// <summary>
        /// Occurs when the items changed.
        /// </summary>
        event ItemChangedEventHandler<T> ItemChanged;
    }

    /// <summary>
    /// Represents a CRUD for a data object with an entity and a composite id.
    /// </summary>
    /// <typeparam name="T">Type of the data object</typeparam>
    public interface IDalCompositeCRUD<T> : IDalCRUD<T> where T : ICompositeDataObject
    {
        /// <summary>
        /// Removes the objects with the specified items.
        /// </summary>
        /// <param name="items">List of objects.</param>
        new void Remove(List<T> items);
    }

    /// <summary>
    /// Represents a CRUD for a data object with an entity id.
    /// </summary>
    /// <typeparam name="T">Type of the data object</typeparam>
    public interface IDalEntityCRUD<T> : IDalCRUD<T> where T : IEntityDataObject
    {
        /// <summary>
        /// Gets the objects by the specifield ids.
        /// </summary>
        /// <param name="ids">List of ids.</param>
        /// <returns>List of objects</returns>
        List<T> GetByIds(List<int> ids);

        /// <summary>
        /// Removes the objects by the specified ids.
        /// </summary>
        /// <param name="ids">List of ids.</param>
        void RemoveByIds(List<int> ids);
    }
}
