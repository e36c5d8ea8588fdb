namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using CRUD;

    /// <summary>
    /// Represents composite Week Model Program data.
    /// </summary>
    public class WeekModelProgramDO : ICompositeTimeProgramDO
    {
        /// <summary>
        /// Gets or sets the day of week.
        /// </summary>
        public int DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the week model identifier.
        /// </summary>
        public int WeekModelId { get; set; }

        /// <summary>
        /// Gets or sets the time program identifier.
        /// </summary>
        public int TimeProgramId { get; set; }

        /// <summary>
        /// Indicates whether the in the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="item">Object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the item parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(ICompositeDataObject item)
        {
            // Try converting the item as a WeekModelProgramDO.
            var weekModelProgramDO = item as WeekModelProgramDO;
            // Only another WeekModelProgramDO can match; a null item or any other composite type
            // is unequal.
            if (weekModelProgramDO == null)
            {
                return false;
            }

            // All three keys must match, so one time program can appear on several days of the
            // same week model as separate entries.
            return DayOfWeek == weekModelProgramDO.DayOfWeek
                && TimeProgramId == weekModelProgramDO.TimeProgramId
                && WeekModelId == weekModelProgramDO.WeekModelId;
        }
    }
}
