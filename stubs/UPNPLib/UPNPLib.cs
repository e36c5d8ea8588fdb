// Compile stand-in for the Windows UPnP COM library (UPNPLib): the device finder and the device
// interface the client calls. The finder is a Windows COM server; here it reports that it is not available.
using System;

namespace UPNPLib
{
    public interface IUPnPDevice
    {
        string FriendlyName { get; }

        string UniqueDeviceName { get; }
    }

    public interface IUPnPDeviceFinderCallback
    {
        void DeviceAdded(int lFindData, IUPnPDevice pDevice);

        void DeviceRemoved(int lFindData, string bstrUDN);

        void SearchComplete(int lFindData);
    }

    public class UPnPDeviceFinder
    {
        public int CreateAsyncFind(string bstrTypeURI, int dwFlags, object punkDeviceFinderCallback)
        {
            throw new PlatformNotSupportedException("The Windows UPnP device finder is not available on this platform.");
        }

        public void StartAsyncFind(int lFindData)
        {
            throw new PlatformNotSupportedException("The Windows UPnP device finder is not available on this platform.");
        }

        public void CancelAsyncFind(int lFindData)
        {
            throw new PlatformNotSupportedException("The Windows UPnP device finder is not available on this platform.");
        }
    }
}
