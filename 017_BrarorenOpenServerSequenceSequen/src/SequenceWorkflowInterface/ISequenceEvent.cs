namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    /// <summary>
    /// An event is both a variable element and a request; its result arrives through
    /// DataModelResponse. Subscribe and Unsubscribe bracket the period the event is listened to.
    /// </summary>
    public interface ISequenceEvent : IVariableWorkflowElement, IVariableRequest
    {
        /// <summary>
        /// Subscribes to the event which should happen.
        /// </summary>
        void Subscribe();

        /// <summary>
        /// Unsubscribes to the event which should happen.
        /// </summary>
        void Unsubscribe();

        /// <summary>
        /// All the desired work for the event needs to be done insides the function
        /// </summary>
        void ListenToEvent();
    }
}
