namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the step table.
    /// </summary>
    public interface IStepCRUD : IDalEntityCRUD<StepDO>
    {
        /// <summary>
        /// Gets the steps by their step mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns>List of StepDO</returns>
        List<StepDO> GetByMode(StepMode mode);

        /// <summary>
        /// Gets the steps by their action state.
        /// </summary>
        /// <param name="state">The action state.</param>
        /// <returns>List of StepDO</returns>
        List<StepDO> GetByState(StepActionState state);

        /// <summary>
        /// Gets a dictionary of lists of steps by programId.
        /// </summary>
        /// <param name="programIds">The programId list.</param>
        /// <returns>Dictionary of lists of steps by programId.</returns>
        Dictionary<int, List<StepDO>> GetByProgramIds(List<int> programIds);

        /// <summary>
        /// Gets the count of steps by programId.
        /// </summary>
        /// <param name="programIds">The programId list.</param>
        /// <returns>The count of steps by programId.</returns>
        Dictionary<int, int> GetCountByProgramIds(List<int> programIds);

        /// <summary>
        /// Removes the steps by program ids.
        /// </summary>
        /// <param name="programIds">The program ids.</param>
        void RemoveByProgramIds(List<int> programIds);
    }
}
