namespace Braroren.Domovea.Infrastructure.Common.Services
{
    /// <summary>
    /// Represent a Response ot a Generic Async Call.
    /// </summary>
    /// <typeparam name="T">Define the Type of the Result in the Response.</typeparam>
    public class GenericAsyncServiceResult<T>: GenericAsyncServiceResponse
    {
        /// <summary>
        /// Result stays default(T), e.g. null or 0, when the action did not run or failed.
        /// </summary>
        public GenericAsyncServiceResult()
        {
            Result = default(T);
        }

        /// <summary>
        /// Get or set the Result of the Action.
        /// </summary>
        public T Result { get; set; }
    }
}
