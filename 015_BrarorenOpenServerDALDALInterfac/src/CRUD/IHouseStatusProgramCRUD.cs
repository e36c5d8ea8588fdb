namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the house status program table.
    /// </summary>
    public interface IHouseStatusProgramCRUD : IDalCompositeCRUD<HouseStatusProgramDO>
    {
        /// <summary>
        /// Gets a dictionary of programs which are on house status for all states.
        /// </summary>
        /// <param name="houseStatusId">The house statusId.</param>
        /// <returns>The dictionary of programs.</returns>
        Dictionary<ProgramState, List<HouseStatusProgramDO>> GetProgramsByHouseStatus(int houseStatusId);

        /// <summary>
        /// Gets a dictionary of programs which are on house statuses for all states.
        /// </summary>
        /// <param name="houseStatusIds">The house status ids.</param>
        /// <returns>The dictionary of programs.</returns>
        Dictionary<ProgramState, List<HouseStatusProgramDO>> GetProgramsByHouseStatuses(List<int> houseStatusIds);

        /// <summary>
        /// Gets the programs by house status and state.
        /// </summary>
        /// <param name="houseStatusId">The house status id.</param>
        /// <param name="state">The state.</param>
        /// <returns>List of HouseStatusProgramDO</returns>
        List<HouseStatusProgramDO> GetProgramsByHouseStatusAndState(int houseStatusId, ProgramState state);

        /// <summary>
        /// Adds the given programs to the house status for the given state.
        /// </summary>
        /// <param name="houseStatusId">The house status id.</param>
        /// <param name="state">The state.</param>
        /// <param name="programIds">The program ids.</param>
        void AddProgramsToHouseStatus(int houseStatusId, ProgramState state, List<int> programIds);

        /// <summary>
        /// Removes the given programs from the house status for the given state.
        /// </summary>
        /// <param name="houseStatusId">The house status id.</param>
        /// <param name="state">The state.</param>
        /// <param name="programIds">The program ids.</param>
        void RemoveProgramsFromHouseStatus(int houseStatusId, ProgramState state, List<int> programIds);

        /// <summary>
        /// Removes all house status programs for the given program ids.
        /// </summary>
        /// <param name="programIds">The program ids.</param>
        void RemovePrograms(List<int> programIds);

        /// <summary>
        /// Clears the programs for the given house status.
        /// </summary>
        /// <param name="houseStatusId">The house status id.</param>
        void Clear(int houseStatusId);

        /// <summary>
        /// Clears the programs for the given house statuses.
        /// </summary>
        /// <param name="houseStatusIds">The house status ids.</param>
        void Clear(List<int> houseStatusIds);
    }
}
