namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    /// <summary>
    /// Represents a DAL data object identified by several columns (a composite id) instead of an id.
    /// </summary>
    public interface ICompositeDataObject : IDalDataObject
    {
        /// <summary>
        /// Determines whether the specified item has the same composite id.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True if item match.</returns>
        bool Equals(ICompositeDataObject item);
    }
}
