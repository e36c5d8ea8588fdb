namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Represent all http classes
    /// </summary>
    internal interface IHttpBO
    {
        /// <summary>
        /// Id is the key used to match a body item against the ids given in the path.
        /// </summary>
        int Id { get; }
    }
}
