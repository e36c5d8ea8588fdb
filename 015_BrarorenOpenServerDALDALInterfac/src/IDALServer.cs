namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    
    /// <summary>
    /// Offers services to manage Server
    /// </summary>
    public interface IDALServer
    {
        /// <summary>
        /// Retrieves the exd server.
        /// </summary>
        /// <returns>ServerBOV4 object</returns>
        ServerBOV4 GetExDServer();

        /// <summary>
        /// Modifies the existing exd server
        /// </summary>
        /// <param name="name">The name of the server.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="cityName">Name of the city.</param>
        /// <param name="isPublicationAutomatic">if set to <c>true</c> [is publication automatic].</param>
        /// <param name="isRemoteAccessActivated">if set to <c>true</c> [is remote access activated].</param>
        /// <param name="currencySymbol">The currency symbol.</param>
        /// <param name="securityGlobalCode">The security global code.</param>
        /// <param name="gasCoefficient">The gas coefficient.</param>
        void SetExDServer(string name, double longitude, double latitude, string cityName, bool isPublicationAutomatic, bool isRemoteAccessActivated, string currencySymbol, string securityGlobalCode, double gasCoefficient);

        /// <summary>
        /// Modifies the exd server.
        /// </summary>
        /// <param name="exdServ">The ExD serv.</param>
        void SetExDServer(ServerBOV4 exdServ);

        /// <summary>
        /// Modifies the ExD server max camera size.
        /// </summary>
        /// <param name="cameraSize">Size of the camera.</param>
        void SetExDServerMaxCamera(int cameraSize);

        /// <summary>
        /// Set ExD server max measure count.
        /// </summary>
        /// <param name="maxMeasure">Max measure count</param>
        void SetExDServerMaxMeasure(int maxMeasure);

        /// <summary>
        /// Modifies ExD server client password.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <param name="clientRestricted">if set to <c>true</c> [client restricted].</param>
        /// <param name="clientSettingsRestricted">if set to <c>true</c> [clientSettingsRestricted].</param>
        void SetExDServerClientPassword(string password, bool clientRestricted, bool clientSettingsRestricted);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<ServerBOV4> ServerChanged;

        /// <summary>
        /// Sends a comment to the server.
        /// </summary>
        /// <param name="comment">Comment that we want to send.</param>
        /// <param name="databaseFileName">The name of the database file (default if null).</param>
        void SetDatabaseComment(string comment, string databaseFileName);

        /// <summary>
        /// Gets the database comment.
        /// </summary>
        /// <param name="databaseFileName">The name of the database file (default if null).</param>
        /// <returns>Comment written in the database.</returns>
        string GetDatabaseComment(string databaseFileName);

        /// <summary>
        /// Returns the database last modification date.
        /// </summary>
        /// <param name="databaseFileName">The name of the database file.</param>
        /// <returns>The last modification date of the database.</returns>
        DateTime GetLastModificationDate(string databaseFileName);
    }
}
