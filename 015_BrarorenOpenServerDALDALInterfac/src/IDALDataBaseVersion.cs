namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Define all methods need from a store system to manage Data Base Versions
    /// </summary>
    public interface IDALDataBaseVersion
    {
        /// <summary>
        /// Gets the data base versions.
        /// </summary>
        /// <value>
        /// The data base versions.
        /// </value>
        List<DataBaseVersion> DataBaseVersions { get;} 

        /// <summary>
        /// Rollbacks the data base scheme.
        /// </summary>
        /// <param name="rollbackVersion">The rollback version.</param>
        void RollbackDataBaseScheme(Version rollbackVersion);
    }
}
