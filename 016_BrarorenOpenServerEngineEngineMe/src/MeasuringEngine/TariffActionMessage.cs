using System;
using System.Xml.Serialization;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.PortalManagerEngine;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.EngineMessage.MeasuringEngine
{
    /// <summary>
    /// This message conveys a tariff list in response of the measuring session Manager
    /// </summary>
    public class TariffActionMessage : AGatewayMessageBase
    {
        /// <summary>
        /// Name of Tariff Id in xml
        /// </summary>
        private const string TARIFF_ID = "Id" ;

        /// <summary>
        /// Tariff Id
        /// </summary>
        private string m_TariffId;

        /// <summary>
        /// Subscibe Id
        /// </summary>
        private string m_SubscriptionId;

        /// <summary>
        /// Get Tariff Id
        /// </summary>
        public string TariffId
        {
            get { return m_TariffId; }
        }

        /// <summary>
        /// Get Subscribe Id
        /// </summary>
        public string SubscriptionId
        {
            get { return m_SubscriptionId; }
        }
        
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public TariffActionMessage()
        { }
        #endregion
        #region Message Serialization
        /// <summary>
        /// Filling XML Message
        /// </summary>
        /// <param name="xmlNode">Node of message</param>
        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);
            m_timeOut = GetTimeSpanAttributeValue(xmlNode, "timeOut", TimeSpan.MaxValue);
            m_TariffId = GetStringAttributeValue(xmlNode, "tariffId", string.Empty);
            m_SubscriptionId = GetStringAttributeValue(xmlNode, "SubscriptionId", string.Empty);
        }
        #endregion
    }
}
