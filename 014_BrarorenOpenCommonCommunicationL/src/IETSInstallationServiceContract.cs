/*
 * Operations for a single ETS installation: read, add from an uploaded file, update and remove,
 * with no operation taking an installation ID. The interface carries no ServiceContract attribute,
 * unlike its neighbours.
 */
using System.Net.Sockets;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// MyHome ETS INSTALLATION Service IContract Interface
    /// </summary>
    public interface IETSInstallationServiceContract
    {
        [OperationContract]
        ETSInstallationDataContract GetETSInstallation();

        /// <summary>
        /// The file content travels inline as a byte array, with fileType given as a plain integer.
        /// </summary>
        [OperationContract]
        ETSInstallationDataContract AddETSInstallation(string name, int fileType, byte[] etsDatabase);

        [OperationContract]
        ErrorDataContract SetETSInstallation(ETSInstallationBO etsInstallation);

        [OperationContract]
        ErrorDataContract RemoveETSInstallation();
    }
}
