/*
 * Declares the callback the configuration service calls on a subscribed client; being one-way, it
 * pushes configuration version changes without waiting for a reply.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public interface IConfigurationCallbackContract
    {
        [OperationContract(IsOneWay = true)]
        void ConfigurationVersionsChangeEvent(ConfigurationVersionsDataContract configurationVersions);
    }
}
