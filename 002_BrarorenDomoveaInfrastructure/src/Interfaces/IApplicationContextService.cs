/*
 * Declares the application-level contract for connection state, version information, shell mode
 * and lifetime actions such as disconnecting, registering a connected host, returning to server
 * selection and exiting with a return code.
 */
using System;
using Braroren.Domovea.Business.Navigation;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IApplicationContextService
    {
        bool IsConnected { get; }

        bool IsConnectionInProgress { get; set; }

        string Version { get; }

        string HardwareVersion { get; }

        DomoveaShellMode ShellMode { get; }


        void Disconnect(bool isAutoconnectMode, bool needDelayedRetry);

        void RegisterConnected(string hostName);

        void RedirectToServerSelector(bool isAutoconnectMode, bool needDelayedRetry);

        void Exit(Int32 returnCode = 0);

        void SetShellMode(DomoveaShellMode mode);
    }
}
