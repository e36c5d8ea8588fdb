namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Defines all methods need to manage BRIEP transaction in database
    /// </summary>
    public interface IDALBRIEPTransaction
    {
        /// <summary>
        /// Instantiates a new BRIEP transaction.
        /// <remarks>
        /// If system exceptions are currently in log, BRIEP system will stop all operations.
        /// </remarks>
        /// </summary>
        /// <returns><c>True</c> if new transaction has been began; otherwise, <c>false</c>.</returns>
        bool BeginBRIEP();

        /// <summary>
        /// Ends the current BRIEP transaction.
        /// </summary>
        /// <returns><c>True</c> if current transaction has been closed; otherwise, <c>false</c>.</returns>
        bool EndBRIEP();
    }
}
