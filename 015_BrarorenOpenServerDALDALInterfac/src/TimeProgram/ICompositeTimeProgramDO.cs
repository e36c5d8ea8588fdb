namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using CRUD;

    /// <summary>
    /// Represents a time program data object with a composite id.
    /// </summary>
    public interface ICompositeTimeProgramDO : ICompositeDataObject
    {
    }
}
