namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System;
    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the program exception table.
    /// </summary>
    public interface IProgramExceptionCRUD : IDalEntityCRUD<ProgramExceptionDO>
    {
        /// <summary>
        /// Gets the selected day.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <returns>List of ProgramExceptionDO</returns>
        List<ProgramExceptionDO> GetByDay(DateTime day);

        /// <summary>
        /// Gets the selected day filter by automation types.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <param name="automationTypes">The automation type.</param>
        /// <returns>List of ProgramExceptionDO</returns>
        List<ProgramExceptionDO> GetByDayAndAutomationTypes(DateTime day, List<TimeProgramType> automationTypes);

        /// <summary>
        /// Gets the program exceptions filtered by automation types.
        /// </summary>
        /// <param name="automationTypes">The automation types.</param>
        /// <returns>
        /// List of ProgramExceptionDO
        /// </returns>
        List<ProgramExceptionDO> GetByAutomationTypes(List<TimeProgramType> automationTypes);

        /// <summary>
        /// Gets the selccted interval of days.
        /// </summary>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>List of ProgramExceptionDO</returns>
        List<ProgramExceptionDO> GetFromBeginDateToEndDate(DateTime beginDate, DateTime endDate);

        /// <summary>
        /// Gets the selccted interval of days filtered by automation types.
        /// </summary>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="automationTypes">The automation types.</param>
        /// <returns>List of ProgramExceptionDO</returns>
        List<ProgramExceptionDO> GetFromBeginDateToEndDateByAutomationTypes(DateTime beginDate, DateTime endDate, List<TimeProgramType> automationTypes);

        /// <summary>
        /// Gets the program exceptions by target.
        /// </summary>
        /// <param name="automationType">The automation type.</param>
        /// <param name="target">The target.</param>
        /// <returns>List of ProgramExceptionDO</returns>
        List<ProgramExceptionDO> GetByTarget(TimeProgramType automationType, string target);

        /// <summary>
        /// Removes the program exceptions by target.
        /// </summary>
        /// <param name="automationType">The automation type.</param>
        /// <param name="target">The target.</param>
        void RemoveByTarget(TimeProgramType automationType, string target);

        /// <summary>
        /// Removes the program exceptions which end date are before the specified date.
        /// </summary>
        /// <param name="date">The date.</param>
        void RemoveByEndDate(DateTime date);
    }
}
