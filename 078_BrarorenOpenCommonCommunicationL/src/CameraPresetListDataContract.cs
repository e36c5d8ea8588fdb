/*
 * Carries a list of CameraPresetDataContract entries in CameraPresetBOList plus one Error
 * contract, so several presets come back in a single response.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class CameraPresetListDataContract
    {
        [DataMember]
        public List<CameraPresetDataContract> CameraPresetBOList;

        [DataMember]
        public ErrorDataContract Error;
    }
}
