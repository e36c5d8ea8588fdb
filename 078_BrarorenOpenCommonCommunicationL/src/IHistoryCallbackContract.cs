using System.Net.NetworkInformation;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Defines the contract of a callback object allowing to receive camera archive events.
    /// </summary>
    public interface IHistoryCallbackContract
    {
        /// <summary>
        /// Signals that all the camera archives have been removed from the server since the last time
        /// that the client asked for camera archives.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AllCameraArchivesClearedEvent();

        /// <summary>
        /// Signals that all the camera archives with the specified CameraUrn have been removed from the server since the last time
        /// that the client asked for camera archives.
        /// </summary>
        /// <param name="cameraUrn">CameraUrn of the camera for which the archives must be cleared.</param>
        [OperationContract(IsOneWay = true)]
        void AllCameraArchivesByUrnClearedEvent(string cameraUrn);
    }
}
