namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using System;
    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the week history table.
    /// </summary>
    public interface IWeekHistoryCRUD : IDalCompositeCRUD<WeekHistoryDO>
    {
        /// <summary>
        /// Gets a list of WeekHistoryDO by week id.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <returns>The list of WeekHistoryDO</returns>
        List<WeekHistoryDO> GetByWeekId(int weekId);

        /// <summary>
        /// Gets a list of WeekHistoryDO on a selected period.
        /// </summary>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>The list of WeekHistoryDO</returns>
        List<WeekHistoryDO> GetFromBeginDateToEndDate(DateTime beginDate, DateTime endDate);

        /// <summary>
        /// Gets a list of WeekHistoryDO by week id on a selected period.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>The list of WeekHistoryDO</returns>
        List<WeekHistoryDO> GetByWeekIdFromBeginDateToEndDate(int weekId, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// Removes a list of WeekHistoryDO by date.
        /// </summary>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        void RemoveFromBeginDateToEndDate(DateTime beginDate, DateTime endDate);

        /// <summary>
        /// Removes a list of WeekHistoryDO by week id.
        /// </summary>
        /// <param name="weekIds">The week ids.</param>
        void RemoveByWeekIds(List<int> weekIds);
    }
}
