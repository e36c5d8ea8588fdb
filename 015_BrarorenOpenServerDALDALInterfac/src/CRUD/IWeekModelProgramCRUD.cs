namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the weekmodel program table.
    /// </summary>
    public interface IWeekModelProgramCRUD : IDalCompositeCRUD<WeekModelProgramDO>
    {
        /// <summary>
        /// Gets a dictionary of programs by WeekId and by day for a selected week.
        /// </summary>
        /// <param name="weekId">The week model.</param>
        /// <returns>Dictionary of programs.</returns>
        Dictionary<int, List<WeekModelProgramDO>> GetProgramsByWeek(int weekId);

        /// <summary>
        /// Gets a count of used programs for a selected week.
        /// </summary>
        /// <param name="weekId">The week model.</param>
        /// <returns>The count of used programs.</returns>
        int GetCountProgramsByWeek(int weekId);

        /// <summary>
        /// Gets the programs by week and day.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="day">The day.</param>
        /// <returns>List of week model program</returns>
        List<WeekModelProgramDO> GetProgramsByWeekAndDay(int weekId, int day);

        /// <summary>
        /// Removes all week model program for the given week ids.
        /// </summary>
        /// <param name="weekIds">The week ids.</param>
        void Clear(List<int> weekIds);

        /// <summary>
        /// Adds the given programs to the week for the given day.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="day">The day.</param>
        /// <param name="programsId">The programs id.</param>
        void AddProgramsToDay(int weekId, int day, List<int> programsId);

        /// <summary>
        /// Removes the given programs from the week for the given day.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="day">The day.</param>
        /// <param name="programIds">The program ids.</param>
        void RemoveProgramsFromDay(int weekId, int day, List<int> programIds);

        /// <summary>
        /// Removes all week model program for the given program ids.
        /// </summary>
        /// <param name="programIds">The program ids.</param>
        void RemovePrograms(List<int> programIds);

        /// <summary>
        /// Clears all the programs for the given week id and day.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="day">The day.</param>
        void ClearProgramsFromDay(int weekId, int day); 
    }
}
