namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Handles a change of the relation between a sequence and an exception.
    /// </summary>
    /// <param name="action">The kind of change.</param>
    /// <param name="sequenceId">The sequence identifier.</param>
    /// <param name="exceptionId">The exception identifier.</param>
    public delegate void ExceptionRelationEventHandler(ChangeActionEvent action, int sequenceId, int exceptionId);
}
