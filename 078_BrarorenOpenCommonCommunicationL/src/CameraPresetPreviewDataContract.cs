/*
 * Carries a preset preview image as raw bytes together with an Error contract.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class CameraPresetPreviewDataContract
    {
        public CameraPresetPreviewDataContract() { }
        /// <summary>
        /// Stores the array reference without copying it, so later changes to the caller's array
        /// show up here. Error is not set and stays null.
        /// </summary>
        public CameraPresetPreviewDataContract(byte[] previewImage)
        {
            PreviewImage = previewImage;
        }

        [DataMember]
        public byte[] PreviewImage;

        [DataMember]
        public ErrorDataContract Error;
    }
}
