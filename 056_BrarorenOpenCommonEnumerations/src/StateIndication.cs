namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum StateIndication
    {
        None,
        NormalBraroren,
        AdvancedDranenia
    }
}
