/*
 * Action message that, after the base class loads the XML, reads a house status number from the
 * houseStatusId attribute. A missing, empty or unparseable value gives 0. A parse failure is
 * logged rather than thrown, so loading completes either way.
 */
using System;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// HouseStatus action message
    /// </summary>
    public class HouseStatusActionMessage : AGatewayMessageBase, ISequenceMessage
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.EngineMessage");

        private int m_HouseStatusId;        
        /// <summary>
        /// HouseStatus id
        /// </summary>
        public int HouseStatusId
        {
            get { return m_HouseStatusId; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public HouseStatusActionMessage() : base() { }

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            m_HouseStatusId = GetHouseStatusId(xmlNode);
        }

        private int GetHouseStatusId(XElement xmlNode)
        {
            // An absent attribute comes back as the empty default, which skips parsing and keeps
            // 0.
            string houseStatusStringId = GetStringAttributeValue(xmlNode, "houseStatusId", String.Empty);
            int housStatusId = 0;
            if (!String.IsNullOrEmpty(houseStatusStringId))
            {
                try
                {
                    // Parsing uses the current culture and allows surrounding whitespace: " 7 "
                    // gives 7, while "abc" or "3000000000" throws, is caught below, and leaves 0.
                    housStatusId = Int32.Parse(houseStatusStringId);
                }
                catch (Exception ex)
                {                    
                    logger.Error("HouseStatusActionMessage houseStatusStringId Int.Parse error " + houseStatusStringId + " " + ex.Message, ex);
                }
            }
            return housStatusId;
        }
    }
}
