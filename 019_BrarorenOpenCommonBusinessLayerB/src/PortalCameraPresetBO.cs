using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Camera preset exposed on the portal, written as a CameraPreset item of a PortalCameraBO.
    /// </summary>
    public class PortalCameraPresetBO
    {
        public PortalCameraPresetBO()
        { }

        public PortalCameraPresetBO(int id, string name, string cameraId, int order)
        {
            Id = id;
            Name = name;
            CameraId = cameraId;
            Order = order;
        }

        [XmlAttribute]
        public int Id { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// Id of the camera the preset belongs to, as text like CameraPresetBO.CameraID.
        /// </summary>
        [XmlAttribute]
        public string CameraId { get; set; }
        [XmlAttribute]
        public int Order { get; set; }
    }
}
