namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using System;
    using CRUD;

    /// <summary>
    /// Represents Week History Program data.
    /// </summary>
    public class WeekHistoryDO : ICompositeTimeProgramDO
    {
        /// <summary>
        /// Gets or sets the week identifier.
        /// </summary>
        public int WeekId { get; set; }

        /// <summary>
        /// Gets or sets the history date.
        /// </summary>
        public DateTime HistoryDate { get; set; }

        /// <summary>
        /// Equalses the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True if item match.</returns>
        public bool Equals(ICompositeDataObject item)
        {
            // Try converting the item as a WeekHistoryDO.
            var weekHistoryDO = item as WeekHistoryDO;
            // An item of any other type, or null, is never equal, even when it has the same
            // fields.
            if (weekHistoryDO == null)
            {
                return false;
            }

            // Compares data.
            return WeekId == weekHistoryDO.WeekId
                && HistoryDate == weekHistoryDO.HistoryDate;
        }
    }
}
