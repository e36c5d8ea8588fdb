namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    /// <summary>
    /// Represents a DAL data object with an id. Will be stored in table.
    /// </summary>
    public interface IEntityDataObject : IDalDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; set; }
    }
}
