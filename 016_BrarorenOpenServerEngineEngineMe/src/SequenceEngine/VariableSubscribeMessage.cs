using System;
using Braroren.Framework.Messaging;
using System.Xml.Linq;
using System.Globalization;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Variable subscription message
    /// </summary>
    public class VariableSubscribeMessage : AGatewayMessageBase
    {
        private int m_VariableId;

        /// <summary>
        /// Variable id
        /// </summary>
        public int VariableId
        {
            get { return m_VariableId; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VariableSubscribeMessage()
            : base()
        { }

        /// <summary>
        /// Load the xml content of the message
        /// </summary>
        /// <param name="xmlNode"></param>
        public override void LoadXmlContent(XElement xmlNode)
        {
            // A null node leaves VariableId at 0 and the timeout as the base set it.
            if (xmlNode != null)
            {
                // The variable id is read from the "location" attribute, with "0" as the default
                // when it is absent.
                string varIdString = GetStringAttributeValue(xmlNode, "location", "0");
                if (!String.IsNullOrEmpty(varIdString))
                {
                    // Invariant culture is used for parsing; non-numeric text throws here rather
                    // than being logged.
                    m_VariableId = Int32.Parse(varIdString, NumberFormatInfo.InvariantInfo);
                }
                // Set timeout
                this.m_timeOut = GetTimeSpanAttributeValue(xmlNode, "timeOut", TimeSpan.MaxValue);
            }
        }
    }
}
