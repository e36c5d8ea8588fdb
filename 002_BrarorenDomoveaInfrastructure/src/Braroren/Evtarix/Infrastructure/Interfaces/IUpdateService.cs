/*
 * Declares the contract for application updates. Three read-only flags report whether updating is
 * enabled and whether a server or a local update is available. Check, launch and cancel operations
 * each have an Async twin that reports through GenericAsyncServiceResponse.
 */
using Braroren.Domovea.Business.Update;
using Braroren.Domovea.Infrastructure.Common.Services;
using System;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    /// <summary>
    /// Service used to handle application updates for the current Evtarix server
    /// </summary>
    public interface IUpdateService
    {
        #region Properties

        bool IsUpdateEnabled { get; }

        bool IsServerUpdateAvailable { get; }

        bool IsLocalUpdateAvailable { get; }

        #endregion Properties

        #region Methods

        void CheckUpdate(UpdateType type, bool isStartup, bool isSilent = false);

        /// <summary>
        /// Unlike in CheckUpdate, isSilent has no default here: C# optional parameters must come
        /// after the required callback, so only synchronizeToUiThread keeps one.
        /// </summary>
        void CheckUpdateAsync(UpdateType type, bool isStartup, bool isSilent, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void LaunchServerUpdate();

        void LaunchServerUpdateAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void CancelUpdate(UpdateType type, bool isStartup);

        void CancelUpdateAsync(UpdateType type, bool isStartup, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        #endregion Methods
    }
}
