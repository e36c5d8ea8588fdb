namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using Common.Enumerations;
    using CRUD;

    /// <summary>
    /// Represents composite House Status Program data.
    /// </summary>
    public class HouseStatusProgramDO : ICompositeTimeProgramDO
    {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public ProgramState State { get; set; }

        /// <summary>
        /// Gets or sets the house status identifier.
        /// </summary>
        public int HouseStatusId { get; set; }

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
            // Try converting the item as a HouseStatusProgramDO.
            var peopleProfileDO = item as HouseStatusProgramDO;
            // Only another HouseStatusProgramDO can match; a null item or any other composite type
            // is unequal.
            if (peopleProfileDO == null)
            {
                return false;
            }

            // State is left out of the comparison, so two records linking the same house status
            // and time program are equal even when their states differ.
            return HouseStatusId == peopleProfileDO.HouseStatusId
                && TimeProgramId == peopleProfileDO.TimeProgramId;
        }
    }
}
