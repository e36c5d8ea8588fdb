/*
 * Device action message tagged with a field bus type, which FBType exposes to satisfy
 * IFieldBusMessage.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Action message for FieldBus (KNX/ONE/HIF)
    /// </summary>
    public class FieldBusActionMessage : DeviceActionMessage, DeviceEngine.IFieldBusMessage
    {
        private FieldBusType m_FieldBusType;
        public FieldBusType FBType
        {
            get { return m_FieldBusType; }
            set { m_FieldBusType = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldBusActionMessage() : base() { }
        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            // After base loading, the type is set to KNX whatever the XML holds, so every instance
            // loaded through MessageFactory reports KNX unless FBType is assigned later.
            FBType = FieldBusType.KNX;
        }
    }
}
