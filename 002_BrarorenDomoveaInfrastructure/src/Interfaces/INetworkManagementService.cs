using System;
using Braroren.Domovea.Infrastructure.Common.Services;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Define the network management services.
    /// </summary>
    public interface INetworkManagementService
    {
        /// <summary>
        /// Gets the current global network configuration.
        /// </summary>
        INetworkConfigurationWrapper CurrentConfiguration { get; }

        /// <summary>
        /// Refresh network configuration values according to current deserialized values.
        /// </summary>
        /// <param name="callback">Response callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> synchronize result to UI thread.</param>
        void Refresh(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Reload global network configuration from serialized file.
        /// </summary>
        /// <param name="callback">Response callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> synchronize result to UI thread.</param>
        void Reload(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Save global network configuration.
        /// </summary>
        /// <param name="callback">Response callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> synchronize result to UI thread.</param>
        void Save(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);
    }
}
