namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    /// <summary>
    /// Represents a DAL data object. Will be stored in table.
    /// </summary>
    public interface IDalDataObject
    {
    }
}
