namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    /// <summary>
    /// Represents a CRUD for the week model table.
    /// </summary>
    public interface IWeekModelCRUD : IDalEntityCRUD<WeekModelDO>
    {
    }
}
