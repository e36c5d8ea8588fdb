namespace Braroren.Domovea.Business.Sip
{    
    /// <summary>
    /// Use in collection changed notification to precise the change's type.
    /// </summary>
    public enum ObservableCollectionAction
    {
        /// <summary>
        /// An item was added.
        /// </summary>
        Add,

        /// <summary>
        /// An item was deleted.
        /// </summary>
        Remove
    }
}
