namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Explicit values 0 to 2 keep the stored numbers fixed if members are reordered.
    /// </summary>
    public enum AlertState
    {
        Inactive = 0,
        Active = 1,
        Acknowledged = 2,
        NotActive = Inactive,
        Raise = Active
    }
}
