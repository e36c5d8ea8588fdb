namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using CRUD;

    /// <summary>
    /// Represents a time program data object with an entity id.
    /// </summary>
    public interface ITimeProgramDO : IEntityDataObject
    {
    }
}
