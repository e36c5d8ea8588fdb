namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Handles a change of the sequences linked to a house status.
    /// </summary>
    /// <param name="action">The kind of change.</param>
    /// <param name="houseStatusId">The house status identifier.</param>
    /// <param name="sequenceId">The sequence identifier.</param>
    /// <param name="start">The start value.</param>
    /// <param name="stop">The stop value.</param>
    /// <param name="allowed">if set to <c>true</c> the sequence is allowed.</param>
    public delegate void HouseStatusSequencesChangedEventHandler(ChangeActionEvent action, int houseStatusId, int sequenceId, int start, int stop, bool allowed);
}
