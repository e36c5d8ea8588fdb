/*
 * Declares external drive detection, synchronous or via a callback returning the path string, with
 * start and stop and properties for plug state and drive path.
 */
using System;
using Braroren.Domovea.Infrastructure.Common.Services;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IExternalDeviceService
    {
        bool IsExternalDrivePlugged { get; }
        string ExternalDrivePath { get; }
        string DetectExternalDrive();
        void DetectExternalDriveAsync(Action<GenericAsyncServiceResult<string>> callback, bool synchronizeToUiThread = false);
        void Start();
        void Stop();
    }
}
