namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Handles a change of an item in the data source.
    /// </summary>
    /// <typeparam name="T">Type of the changed item.</typeparam>
    /// <param name="sourceEvent">The kind of change.</param>
    /// <param name="source">The changed item.</param>
    public delegate void DataSourceChangedEventHandler<T>(ChangeActionEvent sourceEvent, T source);
}
