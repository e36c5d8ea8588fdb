namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the time program table.
    /// </summary>
    public interface ITimeProgramCRUD : IDalEntityCRUD<TimeProgramDO>
    {
        /// <summary>
        /// Gets the time programs by their state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>List of TimeProgramDO</returns>
        List<TimeProgramDO> GetByState(ProgramState state);

        /// <summary>
        /// Gets the time programs by their recording mode.
        /// </summary>
        /// <param name="state">The recording mode.</param>
        /// <returns>List of TimeProgramDO</returns>
        List<TimeProgramDO> GetByRecordingMode(RecordingMode state);

        /// <summary>
        /// Gets the time programs with the opposite recording mode.
        /// </summary>
        /// <param name="mode">The origin mode.</param>
        /// <returns>List of TimeProgramDO</returns>
        List<TimeProgramDO> GetByOppositeMode(RecordingMode mode);
    }
}
