namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// The in-memory history data layer: it keeps the recent object modifications that clients
    /// ask for by mark (see DALAccessor.HistoryDataLayer).
    /// </summary>
    public interface IDALHistory : IDALObjectModification
    {
    }
}
