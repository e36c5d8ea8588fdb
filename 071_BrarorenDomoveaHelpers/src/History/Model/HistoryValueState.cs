namespace Braroren.Domovea.Helpers.History.Model
{
    /// <summary>
    /// State of a history value: valid, missing on the server, or rejected as invalid
    /// </summary>
    public enum HistoryValueState
    {
        Valid,
        NoData,
        Invalid
    }
}
