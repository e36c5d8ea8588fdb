namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Defines methods required to deal with ETS database from a data access layer.
    /// </summary>
    public interface IDALETSInstallation
    {
        /// <summary>
        /// Gets the ETS Database.
        /// </summary>
        /// <returns>the ETS Database object.</returns>
        ETSInstallationBO GetETSInstallation();

        /// <summary>
        /// Add a new ETS Database in the system.
        /// </summary>
        /// <param name="name">The server name.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="etsDatabase">The file.</param>
        /// <returns>the new ETS Database object.</returns>
        ETSInstallationBO AddETSInstallation(string name, int fileType, byte[] etsDatabase);

        /// <summary>
        /// Sets the specific ETS Database informations.
        /// </summary>
        /// <param name="etsInstallation">The ETS Installation object.</param>
        void SetETSInstallation(ETSInstallationBO etsInstallation);

        /// <summary>
        /// Removes the specific ETS Database from the system.
        /// </summary>
        void RemoveETSInstallation();
    }
}
