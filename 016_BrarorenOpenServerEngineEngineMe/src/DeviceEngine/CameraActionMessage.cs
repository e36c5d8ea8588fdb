/*
 * Carries a command for one camera. The identifier comes from the constructor, or from the node's
 * cameraID attribute once LoadXmlContent has let the base class read its own content.
 */
using System;
using System.Xml.Linq;
using Braroren.Framework.Messaging;


namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Message conveying a command destinated to a camera
    /// </summary>
    public class CameraActionMessage : AGatewayMessageBase
    {
        private const string URN_FORMAT = "urn:uuid:";
        private String m_cameraId = "";

        public CameraActionMessage()
        {
        }


        public CameraActionMessage(string id)
        {
            this.m_cameraId = id;
        }

        public String CameraId
        {
            get { return m_cameraId; }
            // The setter is protected, so outside code can read the identifier but only derived
            // messages can change it.
            protected set { m_cameraId = value; }
        }

        #region TOOLS

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            // This overwrites any identifier given to the constructor. String.Empty is passed as
            // the fallback for a missing cameraID attribute.
            this.m_cameraId = GetCameraId(xmlNode);
        }

        private String GetCameraId(XElement xmlNode)
        {
            return GetStringAttributeValue(xmlNode, "cameraID", String.Empty);
        }
        #endregion
    }
}
