/*
 * Describes one camera preset by identifier, ordering position and name, each serialized as a data
 * member.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class CameraPresetDataContract
    {
        public CameraPresetDataContract(){}
        
        /// <summary>
        /// Copies the three values as given. The parameterless constructor leaves them at 0, 0 and
        /// null.
        /// </summary>
        public CameraPresetDataContract(int id, int order, string presetName)
        {
            this.ID = id;
            this.Order = order;
            this.PresetName = presetName;
        }

        [DataMember]
        public int ID;

        [DataMember]
        public int Order;

        [DataMember]
        public string PresetName;
    }
}
