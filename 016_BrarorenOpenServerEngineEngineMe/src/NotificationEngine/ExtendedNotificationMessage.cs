/*
 * Describes a notification with a creation time, the response buttons offered and the related
 * camera identifiers. The constructor stamps the time and creates empty lists. LoadXmlContent then
 * lets the base class load, reads a timeout, and appends cameras and buttons parsed from the XML,
 * so loading twice duplicates entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;
using System.Linq;
using System.Xml.Linq;
using log4net;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    public class ExtendedNotificationMessage : AGatewayMessageBase, INotificationMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.EngineMessage");
        #endregion
        #region Miembros

        private DateTime m_NotificationCreation;

        private List<NotificationButton> m_Buttons;

        private List<string> m_CamerasID;

        #endregion Miembros
        #region Accesors


        public DateTime NotificationCreation
        {
            get { return m_NotificationCreation; }
        }

        public List<NotificationButton> Buttons
        {
            get { return m_Buttons; }
        }

        public List<string> CamerasID
        {
            get { return m_CamerasID; }
        }


        #endregion Accesors
        #region Constructeurs

        public ExtendedNotificationMessage()
        {
            m_Buttons = new List<NotificationButton>();
            m_CamerasID = new List<string>();
            // DateTime.Now is local time taken when the object is built, not a value read from the
            // XML.
            m_NotificationCreation = DateTime.Now;
        }
        #endregion Constructeurs

        #region serialization message

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);
            // TimeSpan.MaxValue is passed as the fallback when the timeOut attribute is absent.
            m_timeOut = GetTimeSpanAttributeValue(xmlNode, "timeOut", TimeSpan.MaxValue);

            // Descendants finds CamerasID containers at any depth, so several containers all
            // contribute. It returns an empty sequence rather than null when nothing matches.
            var itemCollection = from item in xmlNode.Descendants("CamerasID")
                                 select item;

            if (itemCollection != null)
            {

                // Elements() on the sequence yields the direct children of each container. Only
                // children with local name CameraID are kept, so a namespace does not matter, and
                // duplicates and empty values stay.
                foreach (var elem in itemCollection.Elements())
                {
                    if (elem.Name.LocalName == "CameraID")
                    {
                        m_CamerasID.Add(elem.Value);
                    }

                }
            }

            // Unlike the cameras, buttons are read only from a direct Buttons child of the node.
            XElement buttonElemts = xmlNode.Element("Buttons");
            if (buttonElemts != null)
            {
                foreach (XElement elem in buttonElemts.Elements())
                {
                    try
                    {
                        // The parse ignores case. A value that names no NotificationButton member
                        // throws; the exception is logged and only that button is skipped, so the
                        // rest still load.
                        NotificationButton button = (NotificationButton)Enum.Parse(typeof(NotificationButton), elem.Value, true);

                        m_Buttons.Add(button);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("ExtendedNotificationMessage LoadXmlContent error " + ex.Message);
                    }
                }
            }
        }
        #endregion
    }
}
